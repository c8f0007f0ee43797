/*
 * Defines the view-layer callback signatures, plus the enums and structs that carry filament type,
 * layer height, printer status and grouped slicer option values.
 */
using Microsoft.Win32;

namespace BrisaRo.view {
    public delegate void ContentChangedEvent();
    /// <summary>
    /// This is a separate type from BrisaRo.model.OnResponse even though the signature matches, so
    /// an instance of one cannot be assigned to the other.
    /// </summary>
    public delegate void OnResponse(string response);
    public delegate void OnTempIsReady();
    public delegate void PrinterChanged(RegistryKey printerKey, bool printerChanged);
    // # Core enums

    public enum FilamentType {
        /// <summary>
        /// Setting ftNone to -1 makes the following members count up from 0, so ftPLA is 0 and
        /// ftElastic is 5.
        /// </summary>
        ftNone = -1,
        ftPLA,
        ftABS,
        ftPCABS,
        ftPVA,
        ftHIPS,
        ftElastic
    }

    /// <summary>
    /// Backed by a byte, the members take 0 through 5 in declaration order, so lh_0_20 is 3.
    /// </summary>
    public enum LayerHeight : byte {
        lh_0_05,
        lh_0_10,
        lh_0_15,
        lh_0_20,
        lh_0_25,
        lh_0_30
    }


    public enum PrinterStatus {
        disconnected,  // No printer connected
        idle,          // Connected, but nothing to do
        heatingExtruder,
        heatingBed,
        motorStopped,
        jobPaused,
        jobKilled,
        jobFinsihed
    }

    // # Values for slic3r gcode opts

    public struct LayerProps {
        public bool is_default;
        public LayerHeight height;
    }

    public struct Support {
        public bool is_default;
        public int overhang;
        public int pattern_angle;
        public float support_interval;
    }

    public struct Quality {
        // First row
        public bool is_default;
        public bool gap_filling;
        // Second row
        public bool brim;
        // Third row
        public float perimeters;
        public int square;
        // Fourth row
        public float bridge_flowrate;
        public bool auto_perimeters;
    }
}
