/*
 * A G-code line as the editor and the print job store it: only its bytes in GCodeCompressed.enc.
 */
namespace BrisaRo.model
{
    public class GCodeShort
    {
        public byte[] text;

        public GCodeShort(string line)
        {
            text = GCodeCompressed.enc.GetBytes(line);
        }
    }
}
