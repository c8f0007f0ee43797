/*
 * What the slicer dialogs learn about the composition they slice: the file it was written to
 * (dir), the bounds of all its models on the bed, their width and depth, and which nozzles print
 * them (ExtruderCode 1: only the first, 2: only the second, 3: both).
 */
namespace BrisaRo.model
{
    public class STLInfo
    {
        public string dir;
        public float xMin, yMin, xMax, yMax;
        public float Width, Depth;
        public int ExtruderCode;
    }
}
