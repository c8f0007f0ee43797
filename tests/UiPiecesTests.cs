/*
 * The rules the shared dialog pieces rest on: CustomButton draws its selected image while Clicked,
 * LayerHeightForm reads back what SetParams set through its radio buttons' names, and
 * CoolSupportForm's default box resets and locks the support values.
 */
using System.Drawing;
using System.Windows.Forms;
using BrisaRo.view;
using BrisaRo.view.utils;
using Xunit;

namespace BrisaRo.Tests
{
    /// <summary>
    /// These tests make each control directly, with no main window.
    /// </summary>
    public class UiPiecesTests
    {
        /// <summary>
        /// DrawToBitmap renders the button off screen; for the 40 by 40 button the pixel read is at
        /// (20, 20).
        /// </summary>
        private static Color CentreAfterPaint(CustomButton button)
        {
            using (Bitmap bmp = new Bitmap(button.Width, button.Height))
            {
                button.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                return bmp.GetPixel(button.Width / 2, button.Height / 2);
            }
        }

        [Fact]
        public void CustomButtonDrawsSelectedImageWhileClicked()
        {
            using (Bitmap normal = new Bitmap(20, 20))
            using (Bitmap selected = new Bitmap(20, 20))
            using (CustomButton button = new CustomButton())
            {
                // The images are filled with a single colour, so the colour of the centre pixel
                // shows which image was drawn.
                using (Graphics g = Graphics.FromImage(normal)) g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(selected)) g.Clear(Color.Blue);
                button.Size = new Size(40, 40);
                button.NormalImage = normal;
                button.SelectedImage = selected;
                // Before Clicked is set, the normal (red) image is drawn.
                Assert.Equal(Color.Red.ToArgb(), CentreAfterPaint(button).ToArgb());
                button.Clicked = true;
                Assert.Equal(Color.Blue.ToArgb(), CentreAfterPaint(button).ToArgb());
            }
        }

        [Fact]
        public void LayerHeightFormRoundTripsEveryHeight()
        {
            using (LayerHeightForm f = new LayerHeightForm(false))
            {
                foreach (LayerHeight h in new[] { LayerHeight.lh_0_05, LayerHeight.lh_0_10, LayerHeight.lh_0_15, LayerHeight.lh_0_20, LayerHeight.lh_0_25 })
                {
                    LayerProps p;
                    // Each height goes in through SetParams and comes back out of GetParams, and
                    // is_default stays false.
                    f.SetParams(new LayerProps { is_default = false, height = h });
                    f.GetParams(out p);
                    Assert.Equal(h, p.height);
                    Assert.False(p.is_default);
                }
            }
        }

        [Fact]
        public void SupportDefaultBoxResetsTheValues()
        {
            using (CoolSupportForm f = new CoolSupportForm())
            {
                Support s;
                f.SetParams(new Support { is_default = false, overhang = 40, pattern_angle = 30, support_interval = 3f });
                f.GetParams(out s);
                Assert.Equal(40, s.overhang);
                // With is_default true the values passed in (40, 30 and 3) are ignored: GetParams
                // returns 0, 0 and 1.5.
                f.SetParams(new Support { is_default = true, overhang = 40, pattern_angle = 30, support_interval = 3f });
                f.GetParams(out s);
                Assert.True(s.is_default);
                Assert.Equal(0, s.overhang);
                Assert.Equal(0, s.pattern_angle);
                Assert.Equal(1.5f, s.support_interval);
            }
        }
    }
}
