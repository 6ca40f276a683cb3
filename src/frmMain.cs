/*
 * Keeps a library of installed mods in the Mods list, shown one to one, in the same order, in the
 * checked list box, and saves it to SC2MM.dat on close and reads it back on load. Startup takes
 * the single-instance mutex, loads or creates settings, reloads the library and creates missing
 * data folders. Checking a box passes through a gate, then dependency and conflict checks, and
 * ends in ModLoader, which swaps .scd files into the game data folder, keeping ".original" backups
 * or leaving placeholders. The static flags LoadingPhase, AbortSaveLoad and SaveBlock on
 * SettingsData steer loading and saving. On close the library is saved first, then enabled mods
 * are unloaded unless loading is persistent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace SupCom2_Mod_Manager
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Index i here must match item i of chklbModList: every add appends to both, and every
        /// removal removes the same index from both.
        /// </summary>
        List<SC2MMData.Mod> Mods = new List<SC2MMData.Mod>();
        /// <summary>
        /// Kept in a field so the named mutex stays held for the life of the form.
        /// </summary>
        Mutex instanceMutex;

        /// <summary>
        /// Appends one "timestamp || message" line to log.txt in the app data folder, opening and
        /// closing the file on each call; does nothing unless logging is enabled.
        /// </summary>
        public void ToLog(string instring)
        {
            if (SettingsData.EnableLogging)
            {
                StreamWriter logwriter = new StreamWriter(SC2MMData.GetAppDataPath() + "log.txt", true);
                logwriter.WriteLine(System.DateTime.Now.ToString() + " || " + instring);
                logwriter.Close();
            }
        }

        public frmMain()
        {            
            InitializeComponent();                      
        }

        /// <summary>
        /// Reads settings.ini if present, upgrading, recreating or aborting as the stored version
        /// requires, and writes defaults when the file is missing.
        /// </summary>
        private void LoadSettings()
        {
            // Create/check Settings..
            if (File.Exists(SC2MMData.GetAppDataPath() + "settings.ini"))
            {
                string settingsFile = SC2MMData.GetAppDataPath() + "settings.ini";
                FileInfo modlibrary = new FileInfo(SC2MMData.GetAppDataPath() + "SC2MM.dat");

                // The key text includes the trailing space that SaveSettings writes between key
                // and "<<" value; a value containing "No Data for " marks the key as absent.
                string sc2mmversion = SettingsData.ReadCFG(settingsFile, "$SC2MMVersion ");
                if (!sc2mmversion.Contains("No Data for "))
                {
                    // Version Check
                    if (frmMain.Version > Double.Parse(sc2mmversion))
                    {
                        //Version upgrade
                        MessageBox.Show("Configuration data from SC2MM [v" + sc2mmversion + "] detected.\n");
                        // For an older stored version, such as 1.01 against 1.02, the old values
                        // are read and at once rewritten under the current version, and validation
                        // below is skipped.
                        ReadSettings(settingsFile);
                        SaveSettings();
                        MessageBox.Show("Updated to [v" + frmMain.Version + "]");
                        return;
                    }
                }
                else
                {
                    // Paranoid, perhaps.
                    if (modlibrary.Exists && modlibrary.Length != 0)
                    {
                        // With no version key but a non-empty library file, setting AbortSaveLoad
                        // before exiting stops SaveModLibrary and LoadModLibrary from touching
                        // SC2MM.dat.
                        MessageBox.Show("Cannot migrate mods, run last used version of SC2MM and remove all loaded mods.");
                        SettingsData.AbortSaveLoad = true;
                        Application.Exit();
                        return;
                    }
                    else
                    {
                        // Old build, new setttings file. Just a safeguard
                        BadSettings();
                        // Reached after BadSettings has replaced the file with defaults, so the
                        // ReadSettings call below reads those defaults.
                        MessageBox.Show("Updated to [v" + frmMain.Version +"]");                        
                    }
                }
                ReadSettings(settingsFile);

                // Validate settings.
                if (SettingsData.ModDataFolder.Contains("No Data for "))
                {                                        
                    // A missing data folder key makes the whole file be replaced with defaults.
                    BadSettings();
                    return;
                }

                // The replacement folder is kept in memory only; it is written when settings are
                // next saved.
                if (!Directory.Exists(SettingsData.SC2Folder))
                    SettingsData.SC2Folder = SC2MMData.GetSupCom2Path();

                ToLog("Settings loaded");
            }
            else
            {
                SettingsData.NewSettings();
                ToLog("Settings file missing, new file created with defaults.");
                SaveSettings();
            }
        }

        /// <summary>
        /// bool.Parse accepts only "True" or "False" (any case), so a missing key's marker text in
        /// either flag throws FormatException here.
        /// </summary>
        private void ReadSettings(string f_settings)
        {
            SettingsData.ModDataFolder = SettingsData.ReadCFG(f_settings, "$ModDataFolder ");
            SettingsData.SC2Folder = SettingsData.ReadCFG(f_settings, "$SC2Folder ");
            SettingsData.PersistentLoading = bool.Parse(SettingsData.ReadCFG(f_settings, "$PersistentLoading "));
            SettingsData.EnableLogging = bool.Parse(SettingsData.ReadCFG(f_settings, "$EnableLogging "));
        }

        /// <summary>
        /// Tells the user, resets every setting to defaults and writes them out at once.
        /// </summary>
        private void BadSettings()
        {
            MessageBox.Show("Settings file recreated.");
            SettingsData.NewSettings();
            SaveSettings();
        }

        /// <summary>
        /// Overwrites settings.ini, writing each value as "$Key &lt;&lt;value&gt;&gt;" on its own
        /// line, the form ReadCFG is asked for; skipped entirely while SaveBlock is set.
        /// </summary>
        private void SaveSettings()
        {
            if (!SettingsData.SaveBlock)
            {
                StreamWriter settingswriter = new StreamWriter(SC2MMData.GetAppDataPath() + "settings.ini");
                settingswriter.WriteLine("$SC2MMVersion <<" + frmMain.Version + ">>");
                settingswriter.WriteLine("$ModDataFolder <<" + SettingsData.ModDataFolder + ">>");
                settingswriter.WriteLine("$SC2Folder <<" + SettingsData.SC2Folder + ">>");
                settingswriter.WriteLine("$PersistentLoading <<" + SettingsData.PersistentLoading + ">>");
                settingswriter.WriteLine("$EnableLogging <<" + SettingsData.EnableLogging + ">>");
                settingswriter.Close();
                ToLog("Settings saved");
            }
        }

        /// <summary>
        /// Order matters: the instance check runs before any settings or library file is read, so a
        /// second copy exits without saving or loading.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Single instance enforcement
            bool ok;
            // Created already owned; ok comes back false when another process holds a mutex of
            // this name.
            instanceMutex = new Mutex(true, "SingleSC2MM", out ok);
            if (!ok)
            {
                MessageBox.Show("Another instance of this program is already running.");
                ToLog("Program was already running, killing duplicate...");
                SettingsData.AbortSaveLoad = true;
                Application.Exit();
                return;
            }

            // Load settings stuff and mods
            if (Directory.Exists(SC2MMData.GetAppDataPath()))
            {
                //Exists
                SettingsData.AbortSaveLoad = false;
                // Settings must be loaded before the library, since the library paths and the
                // PersistentLoading flag come from them.
                LoadSettings();
                LoadModLibrary();
            }
            else
            {
                //Doesn't exist
                Directory.CreateDirectory(SC2MMData.GetAppDataPath());
                // A fresh app data folder has no library file, so only default settings are
                // written.
                SettingsData.NewSettings();
                SaveSettings();
            }

            // Create directories if missing
            string[] moddirs = { SC2MMData.GetModsPath(), SC2MMData.GetTempPath(), SC2MMData.GetSCDPath(), SC2MMData.GetDescPath()};
            // The non-short-circuit & still tests both conditions; folders are created only when
            // SaveBlock is clear.
            foreach (var dir in moddirs)
            {
                if (!Directory.Exists(dir) & !SettingsData.SaveBlock)                
                    Directory.CreateDirectory(dir);                
            }
        }

        /// <summary>
        /// Saving runs before unloading because ModLoader(mod, false) clears Enabled, and the file
        /// must record which mods were on so they can be reapplied next launch.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveModLibrary();

            // UnApply mods
            if (!SettingsData.PersistentLoading)
            {
                // Without persistent loading every enabled mod's files are taken back out of the
                // game data folder on exit.
                foreach (SC2MMData.Mod mod in Mods)
                {
                    if (mod.Enabled)
                        ModLoader(mod, false);
                }
            }
        }

        /// <summary>
        /// Writes one line per mod: 16 fields, each followed by "||", then "\n"; a field that
        /// itself holds "||" or a line break would shift the fields on reading.
        /// </summary>
        private void SaveModLibrary()
        {
            if (SettingsData.AbortSaveLoad) return;

            // Not opened for append, so each save replaces the whole file.
            StreamWriter modlibrary = new StreamWriter(SC2MMData.GetAppDataPath() + "SC2MM.dat");
            foreach (SC2MMData.Mod library in Mods)
            {
                // Priority is refreshed from the mod's current position in the list, so the saved
                // value is its display order.
                library.Priority = FindIndexByID(library.ID);
                modlibrary.Write(ApDelim(library.ID));
                modlibrary.Write(ApDelim(library.ModName));
                modlibrary.Write(ApDelim(library.Author));
                modlibrary.Write(ApDelim(library.ShortDesc));
                modlibrary.Write(ApDelim(library.LongDesc));
                modlibrary.Write(ApDelim(library.Priority.ToString()));
                modlibrary.Write(ApDelim(library.DirRef));
                modlibrary.Write(ApDelim(library.FileRef));
                modlibrary.Write(ApDelim(library.Version.ToString()));
                modlibrary.Write(ApDelim(library.Enabled.ToString()));
                modlibrary.Write(ApDelim(library.MultiMod.ToString()));
                modlibrary.Write(ApDelim(library.ModURL));
                modlibrary.Write(ApDelim(library.ReqModName));
                modlibrary.Write(ApDelim(library.ReqModID));
                modlibrary.Write(ApDelim(library.ReqModVer));
                modlibrary.Write(ApDelim(library.Conflicts));
                modlibrary.Write("\n");

            }
            modlibrary.Close();
            ToLog("Mod library saved to " + SC2MMData.GetAppDataPath() + "SC2MM.dat");
        }

        /// <summary>
        /// Appends the "||" field separator; "abc" becomes "abc||".
        /// </summary>
        private string ApDelim(string t_snip)
        {
            return t_snip + "||";
        }

        /// <summary>
        /// Rebuilds Mods and the list box from SC2MM.dat in file order, dropping any mod whose
        /// folders are gone.
        /// </summary>
        private void LoadModLibrary()
        {
            if (SettingsData.AbortSaveLoad) return;

            string modlibrary = SC2MMData.GetAppDataPath() + "SC2MM.dat";
            if (File.Exists(modlibrary))
            {
                string[] delimiter = { "||" };
                string[] tstring;
                List<string> newstring = new List<string>();
                StreamReader modreader = new StreamReader(modlibrary);
                while (!modreader.EndOfStream)
                {
                    // A saved line splits into 17 pieces, the last empty because of the trailing
                    // "||"; a line with fewer than 16 fields throws when a missing index is read
                    // below.
                    tstring = modreader.ReadLine().Split(delimiter, StringSplitOptions.None);
                    newstring.Clear();
                    foreach (var s in tstring)
                    {
                        newstring.Add(s);
                    }

                    SC2MMData.Mod t_mod = new SC2MMData.Mod();
                    t_mod.ID = newstring[0];
                    t_mod.ModName = newstring[1];
                    t_mod.Author = newstring[2];
                    t_mod.ShortDesc = newstring[3];
                    t_mod.LongDesc = newstring[4];
                    t_mod.Priority = Int32.Parse(newstring[5]);
                    t_mod.DirRef = newstring[6];
                    t_mod.FileRef = newstring[7];
                    t_mod.Version = Double.Parse(newstring[8]);
                    t_mod.Enabled = Boolean.Parse(newstring[9]);
                    t_mod.MultiMod = Boolean.Parse(newstring[10]);
                    t_mod.ModURL = newstring[11];
                    t_mod.ReqModName = newstring[12];
                    t_mod.ReqModID = newstring[13];
                    t_mod.ReqModVer = newstring[14];
                    t_mod.Conflicts = newstring[15];

                    // A mod whose scd, mods or desc folder is missing is not added, so the next
                    // save leaves it out of the library.
                    if (!PathIsCorrupt(t_mod.DirRef))
                    {
                        // LoadingPhase makes ModReqCheck skip dependency checks, since required
                        // mods may not be loaded yet, and lets ModLoader skip file copying under
                        // persistent loading.
                        SettingsData.LoadingPhase = true;
                        Mods.Add(t_mod);
                        // Adding a checked item raises ItemCheck, which is rejected unless
                        // AuthorizeCheck is set; this lets a saved enabled state reach
                        // chklbModList_ItemCheck and ModLoader.
                        AuthorizeCheck = true;
                        AddToList(FindIndexByID(t_mod.ID));
                        AuthorizeCheck = false;
                        SettingsData.LoadingPhase = false;
                    }
                    else
                    {
                        if (MessageBox.Show("Mod: " + t_mod.ModName + " is missing mod folders. Remove orphaned folders?\n(Mod could not be loaded)", "Missing Folders", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            string t_modfolder = SC2MMData.GetModsPath() + t_mod.DirRef;
                            // IsUnderFolder keeps a DirRef such as "" or "..\x" from deleting the
                            // base folder itself or anything outside it.
                            if (IsUnderFolder(SC2MMData.GetModsPath(), t_modfolder) && Directory.Exists(t_modfolder))
                                Directory.Delete(t_modfolder, true);
                            t_modfolder = SC2MMData.GetDescPath() + t_mod.DirRef;
                            if (IsUnderFolder(SC2MMData.GetDescPath(), t_modfolder) && Directory.Exists(t_modfolder))
                                Directory.Delete(t_modfolder, true);
                            t_modfolder = SC2MMData.GetSCDPath() + t_mod.DirRef;
                            if (IsUnderFolder(SC2MMData.GetSCDPath(), t_modfolder) && Directory.Exists(t_modfolder))
                                Directory.Delete(t_modfolder, true);
                            ToLog("Folder for mod "+t_mod.ModName+" ("+t_mod.ID+") was missing; removed from library and folders cleaned");
                        }
                        else
                        {
                            // Shown when the user declines; the mod is still dropped from the
                            // library.
                            MessageBox.Show("The orphaned folders are located under the desc,mod,or scd folders in\n" + SettingsData.ModDataFolder + "\n with the folder name of " + t_mod.DirRef);
                            ToLog("Folder for mod " + t_mod.ModName + " (" + t_mod.ID + ") was missing; removed from library, folders NOT cleaned"); 
                        }
                    }
                }
                modreader.Close();
            }
        }

        /// <summary>
        /// True only when path resolves to something strictly inside basefolder. With basefolder
        /// "C:\D\mods" the root becomes "C:\D\mods\", so "C:\D\mods\x" passes, while "C:\D\mods"
        /// (too short) and "C:\D\modsx" (no separator) fail.
        /// </summary>
        private static bool IsUnderFolder(string basefolder, string path)
        {
            try
            {
                // A separator is added so a sibling folder sharing the prefix is not taken as
                // inside.
                string root = Path.GetFullPath(basefolder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path Path.GetFullPath cannot resolve is treated as outside.
                return false;
            }
        }

        /// <summary>
        /// True when any of the scd, mods or desc folders for this DirRef is missing; the temp
        /// folder is not required.
        /// </summary>
        private static bool PathIsCorrupt(string modpath)
        {
            string t_modfolder = SC2MMData.GetSCDPath() + modpath;
            if (!Directory.Exists(t_modfolder))
                return true;

            t_modfolder = SC2MMData.GetModsPath() + modpath;
            if (!Directory.Exists(t_modfolder))
                return true;

            t_modfolder = SC2MMData.GetDescPath() + modpath;
            if (!Directory.Exists(t_modfolder))
                return true;
            
            return false;

        }

        /// <summary>
        /// Shows the selected mod's details; relies on the list index matching the Mods index.
        /// </summary>
        private void chklbModList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chklbModList.SelectedItem != null)
            {
                SC2MMData.Mod l_mod = Mods[chklbModList.SelectedIndex];
                // LongDesc holds a file name that is joined to the mod's desc folder.
                string descfile = SC2MMData.GetDescPath() + l_mod.DirRef + l_mod.LongDesc;

                lblStatus.Text = " \"" + l_mod.ShortDesc + "\" Made by: " + l_mod.Author + " [v" + l_mod.Version + "]";
                if(IsUnderFolder(SC2MMData.GetDescPath(), descfile) && File.Exists(descfile))
                {
                    // .rtf files load as rich text and .txt files as plain text; any other
                    // extension leaves the box as it was.
                    if (descfile.EndsWith(".rtf"))
                        txtLongDesc.LoadFile(descfile);
                    else if (descfile.EndsWith(".txt"))
                        txtLongDesc.Text = ReadLongDescriptionFromFile(descfile);
                }
                else
                {
                    // With no usable description file the short description is shown instead.
                    txtLongDesc.Text = l_mod.ShortDesc;
                }

                // The forum item is enabled only when ModURL is non-empty and not a missing-data
                // marker.
                mnuForumThread.Enabled = !l_mod.ModURL.Contains("No Data for") & l_mod.ModURL != "";
            }
        }

        /// <summary>
        /// Returns the whole file as one string, read with StreamReader's default encoding
        /// detection.
        /// </summary>
        private string ReadLongDescriptionFromFile(string file)
        {
            string text = "";

            StreamReader descreader = new StreamReader(file);
            text = descreader.ReadToEnd();
            descreader.Close();

            return text;
        }

        private void txtLongDesc_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text goes straight to the shell, which opens it with the default handler
            // for its scheme.
            Process.Start(e.LinkText);
        }

        private void ClearLabels()
        {
            lblStatus.Text = "";
            txtLongDesc.Text = "";
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAddMod_Click(object sender, EventArgs e)
        {
            AddBrowse();
        }

        /// <summary>
        /// Only a file confirmed with OK in the dialog is added.
        /// </summary>
        private void AddBrowse()
        {
            if (filedialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo modfile = new FileInfo(filedialog.FileName);
                AddToMods(modfile);
                
            }
}

        /// <summary>
        /// Chooses one of four outcomes for a mod file: add as new, patch an existing entry, reject
        /// an invalid config, or offer to replace an entry of a different version.
        /// </summary>
        private void AddToMods(FileInfo modfile)
        {            
            // A negative Priority on the returned mod marks a file whose configuration could not
            // be read.
            SC2MMData.Mod t_mod = SC2MMData.Mod.AddMod(modfile);
            
            // New mods are appended to Mods before AddToList, so FindIndexByID finds them at the
            // last index.
            if (t_mod.Priority >= 0 & !FindDupe(t_mod))
            {
                //add new
                Mods.Add(t_mod);
                SC2MMData.Mod.FinalizeMod(modfile, t_mod);
                AddToList(FindIndexByID(t_mod.ID));
                ToLog(t_mod.ModName + "(" + t_mod.ID + ") v" + t_mod.Version + " was successfully added.");
                return;
            }
            else if (t_mod.Priority >= 0 & FindDupe(t_mod) & t_mod.Patch)
            {
                //patch
                Mods[FindIndexByID(t_mod.ID)] = SC2MMData.Mod.FinalizePatchMod(t_mod, Mods[FindIndexByID(t_mod.ID)]);
                // Only the display text is updated; the patched entry keeps its place and check
                // state.
                chklbModList.Items[FindIndexByID(t_mod.ID)] = Mods[FindIndexByID(t_mod.ID)].ModName;
                ToLog(t_mod.ModName+"("+t_mod.ID+") patched to v"+t_mod.Version);
                return;
            }
            else if (t_mod.Priority < 0)
            {
                // Reached only for a negative Priority, since the two branches above both need it
                // to be zero or more.
                MessageBox.Show("Invalid or missing configuration file.");
                return;
            }
            else
            {
                // A duplicate by DirRef alone, or by ID with the same version, leaves VersionDiff
                // false and ends in the conflict message.
                if (VersionDiff(t_mod))
                {
                    // The old entry is removed first, which unloads its files if enabled and
                    // deletes its folders; the new copy is then appended at the end of the list.
                    ModRemove(FindIndexByID(t_mod.ID));
                    SC2MMData.Mod.AddMod(modfile);
                    Mods.Add(t_mod);
                    SC2MMData.Mod.FinalizeMod(modfile, t_mod);
                    AddToList(FindIndexByID(t_mod.ID));
                    ToLog(t_mod.ModName + "(" + t_mod.ID + ") was updated to v" + t_mod.Version);
                    return;
                }
                
                MessageBox.Show("Selected mod conflicts with existing mod in library", "Loading failed");
                ToLog(t_mod.ModName + "(" + t_mod.ID + ") Not added due to conflict");
            }
            
        }

        /// <summary>
        /// Appends the name with the mod's Enabled state as the check state; m_index must be the
        /// entry just appended so both lists stay aligned.
        /// </summary>
        private void AddToList(int m_index)
        {
            chklbModList.Items.Add(Mods[m_index].ModName, Mods[m_index].Enabled);
        }

        /// <summary>
        /// Must be called with the same index that is then removed from Mods.
        /// </summary>
        private void RemoveFromList(int m_index)
        {
            chklbModList.Items.RemoveAt(m_index);
        }

        /// <summary>
        /// Deletes the mod's folder under each of the four data folders, including temp, skipping
        /// any path that does not resolve inside its base.
        /// </summary>
        private void WipeModFolders(SC2MMData.Mod d_mod)
        {
            string[] basefolders = { SC2MMData.GetModsPath(), SC2MMData.GetTempPath(), SC2MMData.GetSCDPath(), SC2MMData.GetDescPath() };
            foreach (string basefolder in basefolders)
            {
                string folder = basefolder + d_mod.DirRef;
                if (IsUnderFolder(basefolder, folder) && Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Gatekeeper for every check change: only changes made while AuthorizeCheck is set get
        /// through; others, such as a click on the item text or the space key, are undone.
        /// </summary>
        private void chklbModList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!AuthorizeCheck)
            {
                e.NewValue = e.CurrentValue;
                return;
            }

            // Cleared while the checks run, so a check change raised during them is undone.
            AuthorizeCheck = false;
            bool ret = false;

            // CheckedListBox raises this before the state changes, so NewValue is the state the
            // user is asking for.
            bool newstate = e.NewValue == CheckState.Checked;
            bool depstate = true;
            bool conflictstate = true;
            // Missing or too-old required mods block everything; conflicts are checked for both
            // directions of change, and mods that need this one are checked only when unchecking.
            if (ModReqCheck(Mods[e.Index]))
            {
                conflictstate = ConflictCheck(e.Index);
                if (!newstate)
                    depstate = ReqModCheck(e.Index);
                if (depstate & conflictstate)
                    ret = ModLoader(Mods[e.Index], newstate);
            }

            // Any refusal, or a failed load, leaves the box unchecked.
            if (!ret)
                e.NewValue = CheckState.Unchecked;

            // A mod still needed by an enabled mod stays checked. Example: unchecking B while
            // enabled A requires B gives depstate false, so NewValue goes back to Checked.
            if (!depstate)
                e.NewValue = CheckState.Checked;

            // Restored here; the caller that raised it clears it again after SetItemChecked
            // returns.
            AuthorizeCheck = true;

            // Builds a fingerprint of the enabled set by joining each enabled mod's name and
            // version in list order, so the same mods in another order give another hash.
            string hash = "";
            foreach (SC2MMData.Mod m in Mods)
            {
                if (m.Enabled)
                {
                    hash += m.ModName;
                    hash += m.Version;
                }
            }
            // With nothing enabled the box is cleared instead of hashing an empty string.
            if (hash.Length > 0)
            {
                MD5 md5 = MD5.Create();
                // Characters outside ASCII become '?' before hashing; the 16-byte MD5 is shown as
                // 32 uppercase hex digits with the dashes removed.
                hash = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(hash))).Replace("-", string.Empty);
                md5.Dispose();

                txtMD5.Text = hash;
            }
            else
            {
                txtMD5.Text = "";
            }
        }

        /// <summary>
        /// Fails if an enabled mod lists this mod's ID in its ";"-separated Conflicts, or this mod
        /// lists the ID of an enabled mod; the first hit is reported and ends the search.
        /// </summary>
        private bool ConflictCheck(int index)
        {
            // Check against self
            string[] delim = { ";" };
            // Empty pieces are dropped, so "a;;b;" yields just "a" and "b".
            string[] tconflict = Mods[index].Conflicts.Split(delim, StringSplitOptions.RemoveEmptyEntries);

            // Both directions are tested against every mod, including this one, but only enabled
            // mods count.
            foreach (SC2MMData.Mod mod in Mods)
            {
                // Check other mods against this one
                string[] fconflict = mod.Conflicts.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                foreach (string thiscon in fconflict)
                {
                    if (Mods[index].ID == thiscon & mod.Enabled)
                    {
                        MessageBox.Show(Mods[index].ModName + "[v" + Mods[index].Version + "]" + "is incompatible with " + mod.ModName + "[v" + mod.Version + "]", "Conflict Detected");
                        return false;
                    }
                }

                // Check this mod against others
                foreach (string othercon in tconflict)
                {
                    // Catches a mod this one declares incompatible even when that mod does not
                    // declare it back.
                    if (mod.ID == othercon & mod.Enabled)
                    {
                        MessageBox.Show(Mods[index].ModName + "[v" + Mods[index].Version + "]" + "is incompatible with " + mod.ModName + "[v" + mod.Version + "]", "Conflict Detected");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fails when any enabled mod lists this mod's ID among its required IDs, naming the first
        /// such mod.
        /// </summary>
        private bool ReqModCheck(int index)
        {
            List<string> reqmod = new List<string>();
            List<string> reqmodname = new List<string>();
            // reqmodname grows in step with reqmod, so entry i names the mod requiring reqmod[i].
            // Example: enabled A with ReqModID "b;c" adds "b","c" and "A","A"; for mod c the match
            // at i=1 reports A.
            foreach (SC2MMData.Mod m in Mods)
            {
                // Build list of all required mods
                if (m.Enabled & !m.ReqModID.Contains("No Data "))
                {
                    string[] delim = { ";" };                    
                    string[] t_reqid = m.ReqModID.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                    foreach(string r in t_reqid)
                    {
                        reqmod.Add(r);
                        reqmodname.Add(m.ModName);
                    }                    
                }
            }

            // i tracks the position in reqmod to pick the matching name.
            int i = 0;
            foreach (string req in reqmod)
            {
                // Loop through list for a match.
                if (Mods[index].ID == req)
                {
                    // Reports the first requiring mod found; others requiring it are not listed.
                    MessageBox.Show("This mod is required by " + reqmodname[i], "Dependency Alert");
                    return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Passes when every ID in ReqModID belongs to an enabled mod and each required version is
        /// met; always passes while LoadingPhase is set or no requirement is recorded.
        /// </summary>
        private bool ModReqCheck(SC2MMData.Mod mod)
        {
            // Check for required mods
            if (!mod.ReqModID.Contains("No Data"))
            {
                // During library loading required mods may not yet be enabled, so the check is
                // skipped.
                if (!SettingsData.LoadingPhase)
                {
                    string[] delim = { ";" };
                    string[] t_reqid = mod.ReqModID.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                    string[] t_reqname = mod.ReqModName.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                    string[] t_reqver = mod.ReqModVer.Split(delim, StringSplitOptions.RemoveEmptyEntries);


                    // IDs of enabled mods; the required IDs are matched against this list.
                    List<string> enabledmodids = new List<string>();
                    foreach (SC2MMData.Mod m in Mods)
                    {
                        if (m.Enabled)
                            enabledmodids.Add(m.ID);
                    }

                    // Counts matches. Example: requires "x;y" with only x enabled gives found 1,
                    // not 2, so the alert lists all required mods.
                    int found = 0;
                    foreach (string id in t_reqid)
                    {
                        foreach (string e in enabledmodids)
                        {
                            if (id == e)
                            {
                                found++;
                            }
                        }
                    }

                    // ReqModName must have at least as many entries as ReqModID, since names are
                    // read at the same indexes.
                    if (found != t_reqid.Length)
                    {
                        // Error!
                        string error = "";
                        for (int i = 0; i < t_reqid.Length; i++)
                        {
                            error = error + t_reqname[i] + "(" + t_reqid[i] + ")\n";
                        }
                        MessageBox.Show("Required Mods:\n" + error, "Dependency Alert");

                        return false;
                    }
                    else
                    {
                        // Reached only when every required ID is enabled, so FindIndexByID finds a
                        // real entry.
                        for (int i = 0; i < t_reqid.Length; i++)
                        {
                            double t_ver;
                            // A blank or non-numeric required version skips the check; otherwise
                            // the enabled version must be at least that number, so 1.5 against a
                            // required 2 fails.
                            if (t_reqver[i].Length != 0 && Double.TryParse(t_reqver[i], out t_ver) && Mods[FindIndexByID(t_reqid[i])].Version < t_ver)
                            {
                                // Error!
                                MessageBox.Show(mod.ModName + "[v" + mod.Version + "] requires " + t_reqname[i] + "[v" + t_reqver[i] + "] or greater.\nYou're using: [v" + Mods[FindIndexByID(t_reqid[i])].Version + "]");
                                return false;
                                
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the list position of the first mod with this ID, or 0 when no mod has it.
        /// </summary>
        private int FindIndexByID(string id_mod)
        {
            int ret = 0;
            foreach (SC2MMData.Mod m in Mods)
            {
                if (id_mod == m.ID)
                {
                    ret = Mods.IndexOf(m);
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// A mod counts as a duplicate if it shares either the ID or the DirRef of any library
        /// entry.
        /// </summary>
        private bool FindDupe(SC2MMData.Mod d_mod)
        {
            foreach (SC2MMData.Mod m in Mods)
            {
                if (d_mod.ID == m.ID || d_mod.DirRef == m.DirRef)
                {                    
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prompts once for each entry with the same ID but a different version; true if the user
        /// agreed to replace.
        /// </summary>
        private bool VersionDiff(SC2MMData.Mod vc_mod)
        {
            bool t_retval = false;
            foreach (SC2MMData.Mod m in Mods)
            {
                // Reads as: same ID and different version; an exact ID and version match does not
                // prompt.
                if (!(vc_mod.ID == m.ID & vc_mod.Version == m.Version) && vc_mod.ID == m.ID)
                {
                    if(MessageBox.Show(m.ModName + "(v"+m.Version+") already exists in your library\nDo you wish to replace it with " + vc_mod.ModName + "(v"+vc_mod.Version+")?", "Replace Previous Mod?", MessageBoxButtons.YesNo)== DialogResult.Yes)
                        t_retval = true;
                }
            }
            return t_retval;
        }

        /// <summary>
        /// Removal is refused when nothing is selected or an enabled mod still requires the
        /// selection.
        /// </summary>
        private void btnRemoveMod_Click(object sender, EventArgs e)
        {
            if (chklbModList.SelectedItem != null && ReqModCheck(chklbModList.SelectedIndex))
            {
                int firstindex = chklbModList.SelectedIndex;
                ModRemove(chklbModList.SelectedIndex);

                // Afterwards the item above the removed one is selected; if the first item was
                // removed, the new first item is selected when any remain.
                if (firstindex > 0)
                    chklbModList.SetSelected(firstindex - 1, true);
                else if(firstindex==0 & chklbModList.Items.Count>0)
                    chklbModList.SetSelected(firstindex, true);
            }
        }

        /// <summary>
        /// Order matters: files are unloaded while the mod's scd folder still exists, the log line
        /// is written while the entry still exists, and both list and Mods drop the same index.
        /// </summary>
        private void ModRemove(int index)
        {
            // Unloading moves the mod's files back out of the game data folder before its folders
            // are deleted.
            if (Mods[index].Enabled)
                ModLoader(Mods[index], false);

            ToLog(Mods[index].ModName + "(" + Mods[index].ID + ") v" + Mods[index].Version + " was removed.");
            WipeModFolders(Mods[index]);
            RemoveFromList(index);
            Mods.RemoveAt(index);
            // The detail panes would otherwise keep showing the removed mod.
            ClearLabels();
        }

        private void btnLaunch_Click(object sender, EventArgs e)
        {
            Process.Start("steam://rungameid/40100");
        }

        private void btnLaunchLocal_Click(object sender, EventArgs e)
        {
            // SC2Folder must end with a path separator, as it is joined directly to
            // "bin\SupremeCommander2.exe".
            Process.Start(SettingsData.SC2Folder + @"bin\SupremeCommander2.exe");
        }        
        /// <summary>
        /// Installs (l_state true) or removes (false) the mod's .scd files in the game data folder.
        /// Returns false only when loading finds a file name already supplied by another enabled
        /// mod.
        /// </summary>
        private bool ModLoader(SC2MMData.Mod l_mod, bool l_state)
        {
            // Build a list of mods being loaded and check for conflicting SCDs
            if (SettingsData.PersistentLoading & SettingsData.LoadingPhase)
            {
                // With persistent loading the files were not removed at last exit, so reapplying
                // them on startup is skipped.
                ToLog("Persistent: Skipped Loading Phase");
                return true;
            }

            string targetfolder = SC2MMData.GetSCDPath() + l_mod.DirRef;                       

            string dataloc = SC2MMData.GetSupCom2DataPath(); 

            List<FileInfo> modfiles = new List<FileInfo>();
            // "Contains" also takes names like "a.scd.bak"; the list is built from the mod's scd
            // folder before either branch runs.
            foreach (string modfile in Directory.GetFiles(targetfolder))
            {
                FileInfo file = new FileInfo(modfile);
                if (file.Name.Contains(".scd"))               
                    modfiles.Add(file);                
            }

            if (l_state) // <----------------/Loading \-----------
            {
                bool t_conflict = false;
                // Enabled is set before the scan; the scan skips this mod by ID anyway, and a
                // conflict resets it to false.
                l_mod.Enabled = true;
                List<string> t_conflictlist = new List<string>();
                // Every other enabled mod's scd folder is scanned, so each of those folders must
                // exist or GetFiles throws.
                foreach (SC2MMData.Mod m in Mods)
                {
                    
                    foreach (string checkmod in Directory.GetFiles(SC2MMData.GetSCDPath() + m.DirRef))
                    {
                        FileInfo compfile = new FileInfo(checkmod);
                        
                        // If (mod in list != this mod)
                        if (m.ID != l_mod.ID & m.Enabled)
                        {                            
                            foreach (FileInfo f in modfiles)
                            {
                                if (f.Name == compfile.Name)
                                {                                
                                    t_conflictlist.Add("-----\n" + l_mod.ModName + "[" + f.Name + "]\n" + m.ModName + "[" + compfile.Name + "]");
                                    t_conflict = true;
                                }
                            }
                        }
                    }
                }

                // All clashes are collected first and shown in one message, and no file is
                // touched.
                if (t_conflict)
                {
                    string message = "List:\n";
                    foreach (string t_string in t_conflictlist)
                    {
                        message = message + t_string;
                    }
                    MessageBox.Show(message, "Conflict Detected");
                    l_mod.Enabled = false;
                    ToLog("Conflicting SCD list(" + message + ")");
                    return false;
                }
                else
                {
                    // Now loads the files individually..
                    foreach (FileInfo modfile in modfiles)
                    {
                        // Files go into the game data folder under the same name.
                        string target = dataloc + modfile.Name;
                        // First replacement of a stock file: the game's copy is saved as
                        // name.original and the mod file is copied, so it stays in the scd folder.
                        if (File.Exists(target) & !File.Exists(target + ".original"))
                        {
                            File.Copy(target, target + ".original", true);
                            File.Copy(modfile.FullName, target, true);
                            ToLog("Replaced original file(" + target + ")");
                        }
                        else
                        {
                            // Otherwise the file is new to the game folder, or a backup already
                            // exists: the mod file is moved in.
                            if (File.Exists(modfile.FullName))
                            {
                                if (File.Exists(target))
                                    File.Delete(target);

                                File.Move(modfile.FullName, target);

                                // A placeholder is written in place of the moved file so the scd
                                // folder still lists the name for conflict scans and unloading.
                                StreamWriter stubwriter = new StreamWriter(modfile.FullName);
                                stubwriter.Write("Placeholder\nIf you opened this you probably screwed something up.\nClose this window and Windows Explorer before doing anything else.");
                                stubwriter.Close();
                                stubwriter.Dispose();
                                ToLog("Added mod file(" + target + ")");
                            }
                            else
                            {
                                MessageBox.Show("Missing file from library");
                                ToLog("Couldn't find file(" + target + ")");
                            }
                        }
                    }
                }
            }

            else if (!l_state) // <---------\Unloading /----
            {
                // Unloading reverses the two load cases by file name.
                l_mod.Enabled = false;
                foreach (FileInfo modfile in modfiles)
                {
                    string target = dataloc + modfile.Name;
                    // A stock file with a backup: the backup is copied back and deleted, and the
                    // mod's own copy was never moved.
                    if (File.Exists(target) & File.Exists(target + ".original"))
                    {
                        File.Copy(target + ".original", target, true);
                        File.Delete(target + ".original");
                        ToLog("Restored original file(" + target + ")");
                    }
                    else
                    {
                        // A moved-in file: the placeholder is deleted and the file is moved back
                        // into the scd folder. Example: "new.scd" loaded by move returns here,
                        // while "units.scd" with "units.scd.original" takes the branch above.
                        if (File.Exists(target))
                        {
                            File.Delete(modfile.FullName);
                            File.Move(target, modfile.FullName);
                            ToLog("Removed mod file(" + target + ")");
                        }
                    }
                }
            }
            return true;
        }
        #region
        // Checkbox crap
        private bool AuthorizeCheck { get; set; }

        /// <summary>
        /// Toggles a box only when the click lands in its check box area, raising AuthorizeCheck so
        /// chklbModList_ItemCheck accepts the change.
        /// </summary>
        private void chklbModList_MouseDown(object sender, MouseEventArgs e)
        {
            // The current cursor position is converted into the list's client coordinates to match
            // the item rectangles.
            Point p = chklbModList.PointToClient(Cursor.Position);

            for (int i = 0; i < chklbModList.Items.Count; i++)
            {
                Rectangle itemrect = chklbModList.GetItemRectangle(i);
                // Narrowing each item rectangle to its left 16 pixels limits hits to the check
                // box; clicks on the name only select.
                itemrect.Width = 16;

                if (itemrect.Contains(p))
                {
                    // Cleared again after SetItemChecked, which runs chklbModList_ItemCheck
                    // synchronously.
                    AuthorizeCheck = true;
                    bool checkstate = !chklbModList.GetItemChecked(i);
                    chklbModList.SetItemChecked(i, checkstate);
                    AuthorizeCheck = false;
                    return;
                }
            }
        } 
        #endregion

        

        /// <summary>
        /// Shown modally, centred on this form.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            frmAbout aboutform = new frmAbout();
            aboutform.StartPosition = FormStartPosition.CenterParent;
            aboutform.ShowDialog();
        }

        private void spltcMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Returns focus to the mod list after the splitter is dragged.
            chklbModList.Focus();
        }

        /// <summary>
        /// Settings are written after the dialog closes however it was closed, saving whatever
        /// SettingsData then holds.
        /// </summary>
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            frmSettings settingsform = new frmSettings();
            settingsform.StartPosition = FormStartPosition.CenterParent;
            settingsform.ShowDialog();
            SaveSettings();
        }

        private void mnuForumThread_Click(object sender, EventArgs e)
        {
            // ModURL is appended as the topic parameter of a fixed forum address, and only when it
            // is non-empty and not a missing-data marker, as the menu's Enabled test also
            // requires.
            if (chklbModList.SelectedItem != null && !Mods[chklbModList.SelectedIndex].ModURL.Contains("No Data for") & Mods[chklbModList.SelectedIndex].ModURL != "")
                Process.Start("http://forums.gaspowered.com/viewtopic.php?f=7&t=" + Mods[chklbModList.SelectedIndex].ModURL);
        }
    }
}
