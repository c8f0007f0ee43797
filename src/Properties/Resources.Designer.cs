/*
 * Strongly typed access to Properties/Resources.resx, in the style the resx code generator writes:
 * a lazily created ResourceManager for "BrisaRo.Properties.Resources" and one Bitmap property per
 * image. The images are blank placeholders for the missing art (files in Resources/). Keep the
 * property names in step with the <data> names in the .resx.
 */
namespace BrisaRo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// The cached ResourceManager of this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrisaRo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture for lookups through this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        // One property per image of Resources.resx.
        internal static global::System.Drawing.Bitmap button_1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("button_1", resourceCulture); } }
        internal static global::System.Drawing.Bitmap button_2 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("button_2", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Button_centre { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Button_centre", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Button_left_side { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Button_left_side", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Button_right_side { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Button_right_side", resourceCulture); } }
        internal static global::System.Drawing.Bitmap shesterenka_button { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("shesterenka_button", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Index_sbros { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Index_sbros", resourceCulture); } }
        internal static global::System.Drawing.Bitmap scroll { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("scroll", resourceCulture); } }
        internal static global::System.Drawing.Bitmap slidebar { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("slidebar", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Obnovlenie_PO_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Obnovlenie_PO_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Obnovlenie_PO_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Obnovlenie_PO_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Ruchnoe_upravlenie_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ruchnoe_upravlenie_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Ruchnoe_upravlenie_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ruchnoe_upravlenie_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap korekciya_osi_Z_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("korekciya_osi_Z_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap korekciya_osi_Z_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("korekciya_osi_Z_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap servis_sopla_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("servis_sopla_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap servis_sopla_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("servis_sopla_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Izvlechenie_plastika_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Izvlechenie_plastika_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Izvlechenie_plastika_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Izvlechenie_plastika_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Zapravka_plastika_OFF { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Zapravka_plastika_OFF", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Zapravka_plastika_ON { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Zapravka_plastika_ON", resourceCulture); } }
        internal static global::System.Drawing.Bitmap Stl_objects { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Stl_objects", resourceCulture); } }
        internal static global::System.Drawing.Bitmap verhnie_normal { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("verhnie_normal", resourceCulture); } }
        internal static global::System.Drawing.Bitmap verhnie_navedenie { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("verhnie_navedenie", resourceCulture); } }
        internal static global::System.Drawing.Bitmap play_zadanie { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("play_zadanie", resourceCulture); } }
        internal static global::System.Drawing.Bitmap save1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save1", resourceCulture); } }
    }
}
