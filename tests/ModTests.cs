/*
 * Exercises the mod library end to end through the running program. It covers adding packages
 * (valid, without config, not a zip, duplicate, patch, newer version), showing a selected mod, and
 * enabling and disabling under requirement, conflict and shared-file rules. It also covers removal
 * and keeping the library across restarts. Each test builds packages with App.Package and checks
 * list names, ticks, message box texts and the files under the data and game folders.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ModTests
{
    const string Units = "units.scd=Alpha's units";

    /// <summary>
    /// These are the three per-mod folders under the data folder, which must all be gone once a mod
    /// is replaced or removed.
    /// </summary>
    static string[] Folders(App app, string dirRef)
    {
        return new[] { app.Data + "mod/" + dirRef, app.Data + "scd/" + dirRef, app.Data + "desc/" + dirRef };
    }

    [Fact]
    public void AddTakesGoodPackagesAndRefusesBadOnes()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            // Expects the package copy in mod/, the data file in scd/ and the description in
            // desc/, and that nothing is left in temp.
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.0", "$LongDesc <<readme.txt>>"), Units, "readme.txt=Read me"));
            Assert.Equal(new[] { "Alpha" }, app.Names);
            Assert.Equal(new[] { false }, app.Ticks);
            Assert.True(File.Exists(app.Data + "mod/alpha/alpha.scd"));
            Assert.Equal("Alpha's units", File.ReadAllText(app.Data + "scd/alpha/units.scd"));
            Assert.True(File.Exists(app.Data + "desc/alpha/readme.txt"));
            Assert.Empty(Directory.GetFileSystemEntries(app.Data + "temp"));

            // A package without mod.ini and a file that is not a zip each give the same
            // configuration message. A package reusing ID alpha with no $Patch is refused as a
            // conflict, and the list stays unchanged.
            app.Add(app.Package("broken", null, Units));
            File.WriteAllText(app.Root + "/nozip.scd", "no zip");
            app.Add(new FileInfo(app.Root + "/nozip.scd"));
            app.Add(app.Package("again", App.Ini("alpha", "Alpha again", "1.0"), Units));
            Assert.Equal(new[] { "Invalid or missing configuration file.", "Invalid or missing configuration file.",
                "Selected mod conflicts with existing mod in library" }, app.Messages);
            Assert.Equal(new[] { "Alpha" }, app.Names);

            app.Add(app.Package("beta", App.Ini("beta", "Beta", "1.0"), "textures.scd=Beta's textures"));
            // Alpha is ticked before patching, so the test also checks that the patch keeps the
            // tick and the list order.
            app.Tick(0, true);
            // Same ID with $Patch True updates Alpha from 1.0 to 1.1 in place, overwrites
            // scd/alpha/units.scd, stores the patch package beside alpha.scd and writes a line to
            // log.txt.
            app.Add(app.Package("alpha-patch", App.Ini("alpha", "Alpha", "1.1", "$Patch <<True>>"), "units.scd=Patched units"));
            Assert.Equal(new[] { "Alpha", "Beta" }, app.Names);
            Assert.Equal(new[] { true, false }, app.Ticks);
            Assert.Equal(1.1, app.Mods[0].Version);
            Assert.Equal("Patched units", File.ReadAllText(app.Data + "scd/alpha/units.scd"));
            Assert.True(File.Exists(app.Data + "mod/alpha/alpha-patch.scd"));
            Assert.Contains(" || Alpha(alpha) patched to v1.1", File.ReadAllText(app.Data + "log.txt"));

            // Answering Yes to the 2.0 package with the same ID replaces Alpha. The new entry goes
            // to the end of the list and lives under alpha2, all three alpha folders are deleted,
            // and the enabled Alpha's units.scd is taken back out of the game folder.
            app.Answer = "Yes";
            app.Add(app.Package("alpha2", App.Ini("alpha", "Alpha", "2.0"), "units.scd=Alpha 2 units"));
            Assert.Equal(new[] { "Beta", "Alpha" }, app.Names);
            Assert.Equal(2.0, app.Mods[1].Version);
            Assert.All(Folders(app, "alpha"), folder => Assert.False(Directory.Exists(folder)));
            Assert.Equal("Alpha 2 units", File.ReadAllText(app.Data + "scd/alpha2/units.scd"));
            Assert.Equal("Stand-in for the game's units data file.\n", app.GameFile("units.scd"));
        }
    }

    [Fact]
    public void SelectShowsTheModsDescriptionAndForumLink()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.5", "$LongDesc <<readme.txt>>", "$ModURL <<1234>>"), Units, "readme.txt=Alpha in long"));
            app.Add(app.Package("beta", App.Ini("beta", "Beta", "2.0", "$LongDesc <<readme.rtf>>"), @"readme.rtf={\rtf1\ansi Beta in rich text}"));
            app.Add(app.Package("gamma", App.Ini("gamma", "Gamma", "3.0")));
            string[] shown = new string[3];
            // Each selection runs inside one Invoke, so the status text, description box and forum
            // menu are read right after that index is selected.
            for (int i = 0; i < 3; i++)
                shown[i] = app.Ui(() =>
                {
                    app.List.SelectedIndex = i;
                    return app.Get<ToolStripStatusLabel>("lblStatus").Text + "|" + app.Get<RichTextBox>("txtLongDesc").Text.Trim()
                        + "|" + app.Get<ToolStripMenuItem>("mnuForumThread").Enabled;
                });

            // The version shows as written for 1.5 but as v2 and v3 for 2.0 and 3.0. Descriptions
            // are read from plain text or RTF, a mod without one falls back to its short
            // description, and the forum link is enabled only when $ModURL is set.
            Assert.Equal(new[]
            {
                " \"Alpha in short\" Made by: Tester [v1.5]|Alpha in long|True",
                " \"Beta in short\" Made by: Tester [v2]|Beta in rich text|False",
                " \"Gamma in short\" Made by: Tester [v3]|Gamma in short|False",
            }, shown);
        }
    }

    [Fact]
    public void SwitchCopiesFilesInAndOutAndKeepsTheRules()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.5"), Units, "extra.scd=Alpha's extra"));
            // Beta requires Alpha, Gamma conflicts with Alpha, and Delta ships the same units.scd
            // that Alpha does.
            app.Add(app.Package("beta", App.Ini("beta", "Beta", "1.0", "$ReqModName <<Alpha>>", "$ReqModID <<alpha>>", "$ReqModVer <<1.0>>")));
            app.Add(app.Package("gamma", App.Ini("gamma", "Gamma", "1.0", "$Conflicts <<alpha>>")));
            app.Add(app.Package("delta", App.Ini("delta", "Delta", "1.0"), "units.scd=Delta's units"));
            // This snapshot of the game's data file names is compared once every mod is switched
            // off again.
            string[] game = Directory.GetFiles(app.Game + "gamedata");

            // Ticking Beta before Alpha is refused with a message listing the required mods, and
            // the tick stays off.
            app.Tick(1, true);
            Assert.Equal("Required Mods:\nAlpha(alpha)\n", app.Messages[0]);

            // Enabling Alpha puts its files into gamedata, keeps the game's own units.scd as
            // units.scd.original and adds extra.scd, which the game lacked. txtMD5 shows the MD5
            // of name and version joined, here "Alpha1.5".
            app.Tick(0, true);
            Assert.Equal("Alpha's units", app.GameFile("units.scd"));
            Assert.Equal("Stand-in for the game's units data file.\n", app.GameFile("units.scd.original"));
            Assert.Equal("Alpha's extra", app.GameFile("extra.scd"));
            Assert.Equal(App.Md5("Alpha1.5"), app.Ui(() => app.Get<TextBox>("txtMD5").Text));

            // Beta is now accepted, Gamma is refused for its conflict, Delta is refused for
            // sharing units.scd with Alpha, and unticking Alpha is refused while Beta requires it.
            // That gives four messages in all.
            app.Tick(1, true);
            app.Tick(2, true);
            app.Tick(3, true);
            app.Tick(0, false);
            Assert.Equal(new[] { true, true, false, false }, app.Ticks);
            Assert.Equal(4, app.Messages.Count);
            Assert.Contains("is incompatible with Alpha", app.Messages[1]);
            Assert.Contains("Delta[units.scd]\nAlpha[units.scd]", app.Messages[2]);
            Assert.Equal("This mod is required by Beta", app.Messages[3]);

            // Disabling Beta and then Alpha restores the original set of game files and the game's
            // units.scd, and leaves the MD5 box empty.
            app.Tick(1, false);
            app.Tick(0, false);
            Assert.Equal(game, Directory.GetFiles(app.Game + "gamedata"));
            Assert.Equal("Stand-in for the game's units data file.\n", app.GameFile("units.scd"));
            Assert.Equal("", app.Ui(() => app.Get<TextBox>("txtMD5").Text));
        }
    }

    [Fact]
    public void RemoveDeletesTheModUnlessItIsRequired()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.0"), Units));
            app.Add(app.Package("beta", App.Ini("beta", "Beta", "1.0", "$ReqModName <<Alpha>>", "$ReqModID <<alpha>>", "$ReqModVer <<1.0>>"), "textures.scd=Beta's textures"));
            app.Tick(0, true);
            app.Tick(1, true);

            // Removing Alpha is refused while the enabled Beta requires it.
            app.Ui(() => app.List.SelectedIndex = 0);
            app.Click("btnRemoveMod_Click");
            Assert.Equal(new[] { "This mod is required by Beta" }, app.Messages);
            Assert.Equal(new[] { "Alpha", "Beta" }, app.Names);

            // Removing the enabled Beta deletes its three folders and restores the game's
            // textures.scd, with no .original left behind.
            app.Ui(() => app.List.SelectedIndex = 1);
            app.Click("btnRemoveMod_Click");
            Assert.Equal(new[] { "Alpha" }, app.Names);
            Assert.All(Folders(app, "beta"), folder => Assert.False(Directory.Exists(folder)));
            Assert.Equal("Stand-in for the game's textures data file.\n", app.GameFile("textures.scd"));
            Assert.Null(app.GameFile("textures.scd.original"));
        }
    }

    [Fact]
    public void LibraryIsKeptAcrossStarts()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.0"), Units));
            app.Add(app.Package("beta", App.Ini("beta", "Beta", "1.0"), "textures.scd=Beta's textures", "extra.scd=Beta's extra"));
            // Only Beta is enabled when the program closes.
            app.Tick(1, true);

            // Closing writes two lines to SC2MM.dat for the two mods and puts the game files back,
            // so extra.scd, which the game lacks, is gone.
            app.Close();
            Assert.Equal(2, File.ReadAllLines(app.Data + "SC2MM.dat").Length);
            Assert.Equal("Stand-in for the game's textures data file.\n", app.GameFile("textures.scd"));
            Assert.Null(app.GameFile("extra.scd"));

            // The next start restores the list and its ticks and applies Beta's files to the game
            // again.
            app.Start();
            Assert.Equal(new[] { "Alpha", "Beta" }, app.Names);
            Assert.Equal(new[] { false, true }, app.Ticks);
            Assert.Equal("Beta's textures", app.GameFile("textures.scd"));
            Assert.Equal("Beta's extra", app.GameFile("extra.scd"));

            // The Settings dialog is answered by ticking Persistent Loading and pressing OK; after
            // a restart the ticks and game files are the same as before.
            app.Dialog = f =>
            {
                ((CheckBox)f.Controls["chkPersistentLoading"]).Checked = true;
                ((Button)f.Controls["btnOK"]).PerformClick();
            };
            app.Click("mnuSettings_Click");
            app.Restart();
            Assert.Equal(new[] { false, true }, app.Ticks);
            Assert.Equal("Beta's textures", app.GameFile("textures.scd"));
            Assert.Equal("Beta's extra", app.GameFile("extra.scd"));

            // With alpha's scd folder deleted, the next start reports the missing folders.
            // Answering Yes drops Alpha from the library and deletes its remaining folders.
            Directory.Delete(app.Data + "scd/alpha", true);
            app.Answer = "Yes";
            app.Restart();
            Assert.Equal(new[] { "Beta" }, app.Names);
            Assert.StartsWith("Mod: Alpha is missing mod folders.", app.Messages[0]);
            Assert.All(Folders(app, "alpha"), folder => Assert.False(Directory.Exists(folder)));
        }
    }
}
