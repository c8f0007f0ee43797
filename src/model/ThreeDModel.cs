/*
 * Base of every object the 3D view shows and the user selects; the STL models derive from it.
 */
namespace BrisaRo.model
{
    public abstract class ThreeDModel
    {
    }
}
