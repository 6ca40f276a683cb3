/*
 * Lays out the folders the manager works in and turns mod packages into library entries. Every
 * path helper except GetAppDataPath and GetSupCom2Path builds on a SettingsData folder, so those
 * fields must be set before use, and each result ends with a separator so names can be appended
 * directly. Mod.AddMod extracts a package into the temp folder and reads its mod.ini. Only after
 * that can FinalizeMod (a new mod) or FinalizePatchMod (an update of an existing one) copy the
 * package into mod/, the data files into scd/ and the description into desc/, each under the mod's
 * own folder, and clear temp.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SupCom2_Mod_Manager
{
    public class SC2MMData
    {
        static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        public static string GetAppDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SC2MM") + Sep;
        }

        public static string GetModsPath() { return Path.Combine(SettingsData.ModDataFolder, "mod") + Sep; }
        public static string GetSCDPath() { return Path.Combine(SettingsData.ModDataFolder, "scd") + Sep; }
        public static string GetDescPath() { return Path.Combine(SettingsData.ModDataFolder, "desc") + Sep; }
        public static string GetTempPath() { return Path.Combine(SettingsData.ModDataFolder, "temp") + Sep; }

        public static string GetSupCom2Path()
        {
            // Default game folder of a Steam install, used by SettingsData.NewSettings as its
            // starting value.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                "Steam", "steamapps", "common", "Supreme Commander 2") + Sep;
        }

        public static string GetSupCom2DataPath() { return Path.Combine(SettingsData.SC2Folder, "gamedata") + Sep; }

        // A mod package: a zip archive (*.scd) holding mod.ini, the game data files (*.scd)
        // that the mod replaces or adds, and optionally the description file named by $LongDesc.
        public class Mod
        {
            public string ID, ModName, Author, ShortDesc, LongDesc, DirRef, FileRef, ModURL;
            public string ReqModName, ReqModID, ReqModVer, Conflicts;
            public int Priority;
            public double Version;
            public bool Enabled, MultiMod, Patch;

            // Extracts the package into temp (a copy of the package beside it) and reads its mod.ini;
            // Priority is -1 when the package is unusable.
            public static Mod AddMod(FileInfo modfile)
            {
                Mod mod = new Mod();
                // For a package named alpha.scd, DirRef is "alpha/" and FileRef is "alpha.scd".
                // DirRef names the mod's folder under mod/, scd/, desc/ and temp/.
                mod.DirRef = Path.GetFileNameWithoutExtension(modfile.Name) + Sep;
                mod.FileRef = modfile.Name;
                mod.Priority = -1;
                string temp = GetTempPath() + mod.DirRef;
                // Removes whatever an earlier run left under the same name, so stale files can't
                // mix into this extraction; every early return below also clears temp and leaves
                // Priority at -1.
                ClearTemp(mod);
                try
                {
                    new FastZip().ExtractZip(modfile.FullName, temp, null);
                }
                catch (ZipException)
                {
                    ClearTemp(mod);
                    return mod;
                }
                string ini = temp + "mod.ini";
                if (!File.Exists(ini))
                {
                    ClearTemp(mod);
                    return mod;
                }
                // FinalizePatchMod takes the package from this copy beside the extracted folder,
                // while FinalizeMod copies from the original file instead.
                File.Copy(modfile.FullName, GetTempPath() + mod.FileRef, true);

                // A missing key comes back as "No Data for $Key " rather than null, and the
                // Contains checks below and in FinalizePatchMod rely on that.
                mod.ID = SettingsData.ReadCFG(ini, "$ID ");
                mod.ModName = SettingsData.ReadCFG(ini, "$ModName ");
                mod.Author = SettingsData.ReadCFG(ini, "$Author ");
                mod.ShortDesc = SettingsData.ReadCFG(ini, "$ShortDesc ");
                mod.LongDesc = SettingsData.ReadCFG(ini, "$LongDesc ");
                mod.ModURL = SettingsData.ReadCFG(ini, "$ModURL ");
                mod.ReqModName = SettingsData.ReadCFG(ini, "$ReqModName ");
                mod.ReqModID = SettingsData.ReadCFG(ini, "$ReqModID ");
                mod.ReqModVer = SettingsData.ReadCFG(ini, "$ReqModVer ");
                mod.Conflicts = SettingsData.ReadCFG(ini, "$Conflicts ");
                // A missing or unparsable value leaves the flag false, because TryParse sets its
                // out value to false on failure.
                bool.TryParse(SettingsData.ReadCFG(ini, "$MultiMod "), out mod.MultiMod);
                bool.TryParse(SettingsData.ReadCFG(ini, "$Patch "), out mod.Patch);
                // The package is usable only when the version parses and both ID and name were
                // found. For example, "$Version <<1.1>>" gives 1.1, while a missing $Version keeps
                // Priority at -1.
                if (Double.TryParse(SettingsData.ReadCFG(ini, "$Version "), out mod.Version)
                    && !mod.ID.Contains("No Data for ") && !mod.ModName.Contains("No Data for "))
                    mod.Priority = 0;
                return mod;
            }

            /// <summary>
            /// Keeps the whole package in the mod's folder under mod/, then moves the extracted
            /// content out of temp.
            /// </summary>
            public static void FinalizeMod(FileInfo modfile, Mod mod)
            {
                Directory.CreateDirectory(GetModsPath() + mod.DirRef);
                File.Copy(modfile.FullName, GetModsPath() + mod.DirRef + mod.FileRef, true);
                MoveFromTemp(mod, mod);
            }

            /// <summary>
            /// Stores the patch package beside the existing mod's package (alpha-patch.scd next to
            /// alpha.scd) and overwrites the existing data files. It gives the existing entry the
            /// patch's version, changes descriptions only when the patch supplies them, and returns
            /// the same object it was given.
            /// </summary>
            public static Mod FinalizePatchMod(Mod patch, Mod existing)
            {
                File.Copy(GetTempPath() + patch.FileRef, GetModsPath() + existing.DirRef + patch.FileRef, true);
                MoveFromTemp(patch, existing);
                existing.Version = patch.Version;
                if (!patch.ShortDesc.Contains("No Data for "))
                    existing.ShortDesc = patch.ShortDesc;
                if (!patch.LongDesc.Contains("No Data for "))
                    existing.LongDesc = patch.LongDesc;
                return existing;
            }

            // Puts the extracted data files and description of 'from' into the folders of 'to', then clears temp.
            static void MoveFromTemp(Mod from, Mod to)
            {
                // Reads from the folder named by 'from' but writes under 'to', which lets a
                // patch's files land in the mod it updates.
                string temp = GetTempPath() + from.DirRef;
                Directory.CreateDirectory(GetSCDPath() + to.DirRef);
                Directory.CreateDirectory(GetDescPath() + to.DirRef);
                // Only *.scd files at the top of the archive are taken, since GetFiles without a
                // search option does not descend into subfolders.
                foreach (string file in Directory.GetFiles(temp, "*.scd"))
                    File.Copy(file, GetSCDPath() + to.DirRef + Path.GetFileName(file), true);
                if (File.Exists(temp + from.LongDesc))
                    File.Copy(temp + from.LongDesc, GetDescPath() + to.DirRef + from.LongDesc, true);
                ClearTemp(from);
            }

            static void ClearTemp(Mod mod)
            {
                if (Directory.Exists(GetTempPath() + mod.DirRef))
                    Directory.Delete(GetTempPath() + mod.DirRef, true);
                // Also removes the package copy that AddMod placed in temp.
                File.Delete(GetTempPath() + mod.FileRef);
            }
        }
    }
}
