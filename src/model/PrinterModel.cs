#if NETFX_CORE
using Windows.Storage;
using Windows.Storage.Streams;
#endif

namespace BrisaRo.model {
    public delegate void PrintLine(GCodeShort line, bool update);
}
