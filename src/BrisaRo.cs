/*
 * Declares top-level callbacks for executing a host command and language changes.
 */
using BrisaRo.model;
using System.Resources;
namespace BrisaRo {
    public delegate void executeHostCommandDelegate(GCode code);

    public delegate void languageChangedEvent();
}
