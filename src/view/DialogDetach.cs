/*
 * Declares callbacks that report a model's move offsets and a newly selected model.
 */
using BrisaRo.model;
using BrisaRo.view.utils;
using System.Windows.Forms;

namespace BrisaRo.view {
    public delegate void onObjectMoved(float dx, float dy);
    public delegate void onObjectSelected(ThreeDModel selModel);
}
