/*
 * Declares the callback signature that hands a SwitchButton to its handlers.
 */
namespace BrisaRo.view {
    public delegate void SwitchEventHandler(SwitchButton button);
}
