/*
 * One plastic profile: its name, type, nozzle and bed temperatures for the first and the other
 * layers, flow rate, price per kilogram and pressure compensation. FilamentName names each type,
 * indexed by (int)FType as the job header's H27 line stores it. The friend groups join the types
 * that print alike: the two-nozzle slicer cools by a plastic's group, and two plastics may share a
 * job only when they are in one group. A soluble plastic makes support touch the part.
 */
using System;
using BrisaRo.view;

namespace BrisaRo.model
{
    public class Filament
    {
        public static string[] FilamentName = { "PLA", "ABS", "PC-ABS", "PVA", "HIPS", "Elastic" };
        /// <summary>
        /// Hot plastics on a hot bed, cooled little; HIPS dissolves as ABS's support.
        /// </summary>
        public static FilamentType[] ABS_friends = { FilamentType.ftABS, FilamentType.ftPCABS, FilamentType.ftHIPS };
        /// <summary>
        /// Cool plastics, fully cooled; PVA dissolves in water as PLA's support.
        /// </summary>
        public static FilamentType[] PLA_friends = { FilamentType.ftPLA, FilamentType.ftPVA };
        public static FilamentType[] Elastic_friends = { FilamentType.ftElastic };

        public string Name;
        public FilamentType FType = FilamentType.ftNone;
        public int ExtrTemp0, ExtrTemp1, BedTemp0, BedTemp1;
        public float FlowRate = 1, Price, PressureCompensation;

        /// <summary>
        /// Whether a and b can print one job on two nozzles: both of a known type in one friend
        /// group.
        /// </summary>
        public static bool IsSimilar(Filament a, Filament b)
        {
            foreach (FilamentType[] group in new FilamentType[][] { ABS_friends, PLA_friends, Elastic_friends })
                if (Array.IndexOf(group, a.FType) >= 0 && Array.IndexOf(group, b.FType) >= 0) return true;
            return false;
        }

        /// <summary>
        /// Whether f's support can be dissolved off the part (PVA, HIPS).
        /// </summary>
        public static bool IsSoluble(Filament f)
        {
            return f.FType == FilamentType.ftPVA || f.FType == FilamentType.ftHIPS;
        }
    }
}
