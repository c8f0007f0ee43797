/*
 * One plastic profile: its name, type, nozzle and bed temperatures for the first and the other
 * layers, flow rate, price per kilogram and pressure compensation. FilamentName names each type,
 * indexed by (int)FType as the job header's H27 line stores it.
 */
using BrisaRo.view;

namespace BrisaRo.model
{
    public class Filament
    {
        public static string[] FilamentName = { "PLA", "ABS", "PC-ABS", "PVA", "HIPS", "Elastic" };

        public string Name;
        public BrisaRo.view.FilamentType FType = FilamentType.ftNone;
        public int ExtrTemp0, ExtrTemp1, BedTemp0, BedTemp1;
        public float FlowRate = 1, Price, PressureCompensation;
    }
}
