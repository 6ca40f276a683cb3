/*
 * Drives the real program in the test process. Start runs its Main on an STA thread with a timer
 * that plays the user, while the test thread reaches the window through Invoke and through
 * reflection on frmMain's private members. Each instance owns a unique temp root that holds the
 * data folder, the game copy and the built packages, and Dispose deletes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ICSharpCode.SharpZipLib.Zip;
using SupCom2_Mod_Manager;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the program through its Main on a thread of its own, on a clean data folder (XDG_CONFIG_HOME)
// with a copy of stubs/game as the game's folder, and answers message boxes and dialogs as a user would.
sealed class App : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    public readonly string Root = Path.Combine(Path.GetTempPath(), "sc2mm-test-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Messages = new List<string>();
    public string Answer = "OK";
    public Action<Form> Dialog;
    public frmMain Form;
    Thread program;

    public App()
    {
        // On Unix, .NET maps ApplicationData to XDG_CONFIG_HOME, so SC2MMData.GetAppDataPath
        // resolves under Root/config.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        Directory.CreateDirectory(Root);
        string stubs = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binaries until it finds a folder that contains stubs.
        while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
        // cp -r copies stubs/game to Root/game, and WaitForExit makes sure the copy exists before
        // any test uses it.
        Process.Start("cp", "-r \"" + Path.Combine(stubs, "stubs", "game") + "\" \"" + Game + "\"").WaitForExit();
    }

    public string Game { get { return Path.Combine(Root, "game") + "/"; } }
    public string Data { get { return SC2MMData.GetAppDataPath(); } }

    // Returns once the main window has loaded.
    public void Start()
    {
        Form = null;
        ManualResetEvent loaded = new ManualResetEvent(false);
        program = new Thread(() =>
        {
            HashSet<Form> handled = new HashSet<Form>();
            Timer user = new Timer { Interval = 50 };
            user.Tick += delegate
            {
                // Handles one modal form per tick. A form already seen on an earlier tick was not
                // closed by its answer, so it is closed and reported instead.
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal) continue;
                    if (!handled.Add(f)) { f.Close(); Messages.Add("left open: " + f.Text); return; }
                    // Message boxes are recognised by a private msgbox_text field, and any other
                    // modal form goes to Dialog, which the test must set beforehand.
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text == null) { Dialog(f); return; }
                    Messages.Add((string)text.GetValue(f));
                    // Clicks the button labelled with Answer, or else OK; for example, Answer
                    // "Yes" picks Yes on a Yes/No box.
                    f.Controls.OfType<Button>().First(b => b.Text == Answer || b.Text == "OK").PerformClick();
                    return;
                }
                // Reached only when no modal form is open, so the window is captured and Start
                // released only after startup prompts are answered.
                if (Form == null)
                    Form = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                loaded.Set();
            };
            user.Start();
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            user.Dispose();
            // Releases Start even when Main returns before the window ever loaded.
            loaded.Set();
        });
        program.SetApartmentState(ApartmentState.STA);
        program.Start();
        loaded.WaitOne();
    }

    // First start, then the game folder set to the copy of stubs/game and saved, as the Settings dialog does.
    public void StartWithGame()
    {
        Start();
        SettingsData.SC2Folder = Game;
        Call("SaveSettings");
    }

    // Closes the program through File > Exit, and lets go of its single instance mutex as the end of its process would.
    public void Close()
    {
        Click("exitToolStripMenuItem_Click");
        program.Join();
        Get<Mutex>("instanceMutex").Dispose();
    }

    public void Restart()
    {
        Close();
        Start();
    }

    // Runs on the program's thread, where its window lives.
    public T Ui<T>(Func<T> action)
    {
        // Invoke blocks until the delegate has run on the window's thread, so Start must have set
        // Form first.
        return (T)Form.Invoke(action);
    }

    public void Ui(Action action)
    {
        Form.Invoke(action);
    }

    public object Call(string method, params object[] args)
    {
        return Ui(() => typeof(frmMain).GetMethod(method, Any).Invoke(Form, args));
    }

    public void Click(string handler)
    {
        // Handlers are called as the UI would call them, with a null sender and empty event args.
        Call(handler, null, EventArgs.Empty);
    }

    public T Get<T>(string field)
    {
        return (T)typeof(frmMain).GetField(field, Any).GetValue(Form);
    }

    public List<SC2MMData.Mod> Mods { get { return Get<List<SC2MMData.Mod>>("Mods"); } }
    public CheckedListBox List { get { return Get<CheckedListBox>("chklbModList"); } }
    public string[] Names { get { return Ui(() => List.Items.Cast<string>().ToArray()); } }
    public bool[] Ticks { get { return Ui(() => Enumerable.Range(0, List.Items.Count).Select(List.GetItemChecked).ToArray()); } }

    // A tick as chklbModList_MouseDown makes it.
    public void Tick(int index, bool state)
    {
        PropertyInfo authorize = typeof(frmMain).GetProperty("AuthorizeCheck", Any);
        Ui(() =>
        {
            // AuthorizeCheck is raised just around this one change and lowered right after it.
            authorize.SetValue(Form, true);
            List.SetItemChecked(index, state);
            authorize.SetValue(Form, false);
        });
    }

    public void Add(FileInfo package)
    {
        Call("AddToMods", package);
    }

    public static string Ini(string id, string name, string version, params string[] lines)
    {
        // For example, Ini("alpha", "Alpha", "1.0") yields $ID alpha, $ModName Alpha, $Author
        // Tester, $ShortDesc "Alpha in short" and $Version 1.0, followed by any extra lines.
        return "$ID <<" + id + ">>\n$ModName <<" + name + ">>\n$Author <<Tester>>\n$ShortDesc <<" + name
            + " in short>>\n$Version <<" + version + ">>\n" + string.Join("\n", lines);
    }

    // A mod package: mod.ini (none when ini is null) and entries given as "name=content".
    public FileInfo Package(string file, string ini, params string[] entries)
    {
        string path = Path.Combine(Root, "packages", file + ".scd");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
        {
            // mod.ini is written last, after the other entries.
            foreach (string entry in ini == null ? entries : entries.Concat(new[] { "mod.ini=" + ini }))
            {
                // Splits at the first '=', so the content itself may contain '='.
                int eq = entry.IndexOf('=');
                byte[] bytes = Encoding.UTF8.GetBytes(entry.Substring(eq + 1));
                zip.PutNextEntry(new ZipEntry(entry.Substring(0, eq)));
                zip.Write(bytes, 0, bytes.Length);
            }
        }
        return new FileInfo(path);
    }

    public string GameFile(string name)
    {
        string path = Game + "gamedata/" + name;
        // A null result means the file is absent, which lets tests check that files were removed.
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }

    public static string Md5(string text)
    {
        using (MD5 md5 = MD5.Create())
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
    }

    public void Dispose()
    {
        // Closes the program first if it still runs, so its thread stops before the folder is
        // deleted.
        if (program.IsAlive)
            Close();
        Directory.Delete(Root, true);
    }
}
