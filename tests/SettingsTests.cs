/*
 * Tests for the settings file. Each test starts the program through App, edits settings.ini or
 * drives the settings dialog, and then checks the file text, the values in SettingsData, the
 * messages shown and the log file. Settings builds the exact expected file text so that a whole
 * file can be compared in one assertion.
 */
using System.IO;
using System.Windows.Forms;
using SupCom2_Mod_Manager;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Builds one "$Key &lt;&lt;value&gt;&gt;\n" line per setting, in a fixed order. A null version
    /// or modData leaves that line out, so Settings("1.02", null, "g", "True", "False") gives four
    /// lines with no $ModDataFolder.
    /// </summary>
    static string Settings(string version, string modData, string game, string persistent, string logging)
    {
        return (version == null ? "" : "$SC2MMVersion <<" + version + ">>\n")
            + (modData == null ? "" : "$ModDataFolder <<" + modData + ">>\n")
            + "$SC2Folder <<" + game + ">>\n$PersistentLoading <<" + persistent + ">>\n$EnableLogging <<" + logging + ">>\n";
    }

    [Fact]
    public void FirstStartCreatesTheDataFolderWithSettingsAndModFolders()
    {
        using (App app = new App())
        {
            app.Start();
            string ini = File.ReadAllText(app.Data + "settings.ini");

            // On first start the defaults are expected: SC2Folder from GetSupCom2Path,
            // PersistentLoading False and EnableLogging True.
            Assert.Equal(Settings("1.02", app.Data, SC2MMData.GetSupCom2Path(), "False", "True"), ini);
            foreach (string folder in new[] { "mod", "scd", "desc", "temp" })
                Assert.True(Directory.Exists(app.Data + folder));
        }
    }

    [Fact]
    public void NextStartReadsTheSettingsAndRepairsBadOnes()
    {
        using (App app = new App())
        {
            string file = app.Data + "settings.ini";
            Directory.CreateDirectory(app.Data);
            File.WriteAllText(file, Settings("1.02", app.Data, app.Game, "True", "False"));
            app.Start();
            Assert.Equal(new object[] { app.Data, app.Game, true, false },
                new object[] { SettingsData.ModDataFolder, SettingsData.SC2Folder, SettingsData.PersistentLoading, SettingsData.EnableLogging });

            // SC2Folder points at a path this test never creates, and after restart it must be
            // replaced by the detected game path.
            File.WriteAllText(file, Settings("1.02", app.Data, app.Root + "/nogame/", "True", "False"));
            app.Restart();
            Assert.Equal(SC2MMData.GetSupCom2Path(), SettingsData.SC2Folder);

            // Without the $ModDataFolder line the whole file is expected to be rewritten with
            // defaults, so the persistent and logging values written here are lost.
            File.WriteAllText(file, Settings("1.02", null, app.Game, "True", "False"));
            app.Restart();
            Assert.Contains("Settings file recreated.", app.Messages);
            Assert.Equal(Settings("1.02", app.Data, SC2MMData.GetSupCom2Path(), "False", "True"), File.ReadAllText(file));

            app.Close();
            // With SC2MM.dat deleted and no version line, the next start counts as an update.
            File.Delete(app.Data + "SC2MM.dat");
            File.WriteAllText(file, Settings(null, app.Data, app.Game, "True", "False"));
            app.Start();
            Assert.Contains("Updated to [v1.02]", app.Messages);

            // An older version number keeps every other value and only rewrites the version.
            File.WriteAllText(file, Settings("1.01", app.Data, app.Game, "True", "False"));
            app.Restart();
            Assert.Contains("Configuration data from SC2MM [v1.01] detected.\n", app.Messages);
            Assert.Equal(Settings("1.02", app.Data, app.Game, "True", "False"), File.ReadAllText(file));
        }
    }

    [Fact]
    public void SettingsDialogStoresWithOkAndKeepsWithCancel()
    {
        using (App app = new App())
        {
            app.Start();
            app.Dialog = f =>
            {
                // The folder is typed without trailing slashes, while the expected file holds
                // app.Game unchanged.
                f.Controls["txtSC2Folder"].Text = app.Game.TrimEnd('/');
                ((CheckBox)f.Controls["chkPersistentLoading"]).Checked = true;
                ((Button)f.Controls["btnOK"]).PerformClick();
            };
            app.Click("mnuSettings_Click");
            // Logging stays "True" from the first start's defaults.
            string saved = Settings("1.02", app.Data, app.Game, "True", "True");
            Assert.Equal(saved, File.ReadAllText(app.Data + "settings.ini"));

            // Cancel must leave the saved file untouched and show no message, even though fields
            // were changed.
            app.Dialog = f =>
            {
                f.Controls["txtModDataFolder"].Text = app.Root;
                ((CheckBox)f.Controls["chkEnableLogging"]).Checked = false;
                ((Button)f.Controls["btnCancel"]).PerformClick();
            };
            app.Click("mnuSettings_Click");
            Assert.Equal(saved, File.ReadAllText(app.Data + "settings.ini"));
            Assert.Empty(app.Messages);
        }
    }

    [Fact]
    public void LoggingWritesLogOnlyWhenEnabled()
    {
        using (App app = new App())
        {
            app.Start();
            Assert.Contains(" || Settings saved", File.ReadAllText(app.Data + "log.txt"));

            File.Delete(app.Data + "log.txt");
            // Logging is switched off in memory only, then SaveSettings is called by name.
            SettingsData.EnableLogging = false;
            app.Call("SaveSettings");
            Assert.False(File.Exists(app.Data + "log.txt"));
        }
    }
}
