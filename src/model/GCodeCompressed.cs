/*
 * Keeps a G-code line as its raw byte array and decodes it back into text or a new GCode using one
 * shared encoding.
 */
namespace BrisaRo.model
{
    using System.Text;

    public class GCodeCompressed
    {
        private byte[] data;
        public static Encoding enc = Encoding.GetEncoding(1251);

        public GCodeCompressed(GCode c)
        {
            // Keeps the array reference itself, not a copy.
            this.data = c.orig;
        }

        public GCode getCode()
        {
            return new GCode(enc.GetString(this.data));
        }

        public string getCommand()
        {
            return enc.GetString(this.data);
        }
    }
}
