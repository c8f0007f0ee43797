/*
 * Delivers loaded G-code lines, a print flag and a load outcome through one callback.
 */
using BrisaRo.model;
using System.Collections.Generic;

namespace BrisaRo.view.utils {
    public enum LoadGCodeStatus { isSlic3rWarning, isOutOfMemory, isOk }
    public delegate void SetContentThreadCallback(List<GCodeShort> lines, bool need_print, LoadGCodeStatus warning);
}
