/*
 * A firmware setting kept in the printer's EEPROM, and the Marlin firmware's store of them: the
 * types that model/Payload.cs's OnEEPROMAdded and OnEEPROMMarlinAdded hand on.
 */
namespace BrisaRo.model
{
    public class EEPROMParameter
    {
    }

    public class EEPROMMarlinStorage
    {
    }
}
