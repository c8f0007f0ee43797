/*
 * Declares the callback that passes the changed ArrowButton and its new string value.
 */
namespace BrisaRo.view.utils {
    public delegate void ArrowValueChanged(ArrowButton sender, string value);
}
