/*
 * Checks that launching hands an enabled mod's data to the game. It polls game.log in the game
 * folder every 100 ms for up to 10 s, then expects the line naming units.scd followed by the
 * lowercase MD5 of Alpha's content.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchStartsTheGameWithTheEnabledModsFiles()
    {
        using (App app = new App())
        {
            app.StartWithGame();
            app.Add(app.Package("alpha", App.Ini("alpha", "Alpha", "1.0"), "units.scd=Alpha's units"));
            app.Tick(0, true);
            app.Click("btnLaunchLocal_Click");

            string log = app.Game + "game.log";
            Stopwatch waited = Stopwatch.StartNew();
            while (!(File.Exists(log) && File.ReadAllText(log).Contains("units.scd ")) && waited.ElapsedMilliseconds < 10000)
                Thread.Sleep(100);
            Assert.Contains("units.scd " + App.Md5("Alpha's units").ToLowerInvariant(), File.ReadAllText(log));
        }
    }
}
