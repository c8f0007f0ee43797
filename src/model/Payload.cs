/*
 * Declares the callback signatures the model layer uses to report temperature samples, job
 * progress, position, printer responses, connection changes, firmware info, actions, analyzer
 * changes and added EEPROM entries.
 */
using System;

namespace BrisaRo.model {
    public delegate void OnTempMonitor(UInt32 time, float temp, float target, int output);
    public delegate void OnJobProgress(float percent);
    public delegate void OnPosChange(GCode code,float x,float y, float z);
    /// <summary>
    /// Unlike OnPosChange, this carries no GCode but adds a fourth value, e.
    /// </summary>
    public delegate void OnPosChangeFast(float x, float y, float z, float e);
    public delegate void OnTempUpdate(float extruder, float printbed);
    public delegate void OnResponse(string response);
    public delegate void OnPrinterConnectionChange(string msg);
    public delegate void OnGetFirmwareInfo();
    public delegate void OnPrinterAction(string action);
    public delegate void OnAnalyzerChange();
    public delegate void OnEEPROMAdded(EEPROMParameter param);

    //marlin
    public delegate void OnEEPROMMarlinAdded(EEPROMMarlinStorage param);
    //endmarlin
}
