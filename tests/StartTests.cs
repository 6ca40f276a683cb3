/*
 * Starts the program and checks the main window: it is visible, has three top-level menus, an icon
 * that is transparent in the middle, and a settings file on disk. The About dialog must show the
 * version and close through OK without messages.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainOpensTheLoadedWindowWithItsMenusAndPlaceholderIcon()
    {
        using (App app = new App())
        {
            app.Start();

            Assert.True(app.Ui(() => app.Form.Visible));
            Assert.Equal(new[] { "文件 &File", "选择 &Selection", "帮助 &Help" },
                app.Ui(() => app.Form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            // Alpha 0 at pixel (8, 8) shows that the icon is transparent there.
            Assert.Equal(0, app.Ui(() => app.Form.Icon.ToBitmap().GetPixel(8, 8).A));
            Assert.True(File.Exists(app.Data + "settings.ini"));
        }
    }

    [Fact]
    public void AboutShowsTheVersionAndClosesWithOk()
    {
        using (App app = new App())
        {
            app.Start();
            string texts = null;
            app.Dialog = f =>
            {
                // Joins the Text of every top-level control so the version can be searched
                // anywhere in the dialog.
                texts = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                ((Button)f.Controls["btnOK"]).PerformClick();
            };
            app.Click("mnuAbout_Click");

            Assert.Contains("Version 1.02", texts);
            Assert.Empty(app.Messages);
        }
    }
}
