/*
 * The main window starts with its menu, editor and 3D view, and the language switch
 * retitles the windows that listen to it.
 */
using System.Linq;
using System.Windows.Forms;
using BrisaRo.view;
using Xunit;

namespace BrisaRo.Tests
{
    public class MainTests
    {
        [Fact]
        public void StartShowsMenuEditorAndView()
        {
            // TestHost.Main is one window shared by the tests, and the static Main.main must refer
            // to that same instance.
            BrisaRo.Main main = TestHost.Main;
            Assert.Same(main, BrisaRo.Main.main);
            Assert.True(main.Visible);
            string[] menus = main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Contains("Файл", menus);
            Assert.Contains("Вид", menus);
            Assert.Same(main, main.editor.Parent);
            Assert.Same(main, main.threedview.Parent);
            // Title begins with basicTitle; opening a file appends to it, which is why the model
            // test restores the bare title.
            Assert.StartsWith(main.basicTitle, main.Title);
        }

        [Fact]
        public void LanguageSwitchRetitlesTheEditor()
        {
            BrisaRo.Main main = TestHost.Main;
            RadioButton all = (RadioButton)main.editor.Controls.Find("radioShowAll", true)[0];
            // SetLanguage changes the radio button's Text in place, so the control found before
            // the switch shows the new text; switching back to ru restores the menus this file
            // expects.
            main.SetLanguage("en");
            Assert.Equal("Complete code", all.Text);
            main.SetLanguage("ru");
            Assert.Equal("Весь код", all.Text);
        }
    }
}
