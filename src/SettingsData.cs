/*
 * Holds the settings that every form and path helper share as static fields, supplies their
 * defaults, and reads "$Key <<value>>" entries from mod.ini files.
 */
using System.IO;

namespace SupCom2_Mod_Manager
{
    public static class SettingsData
    {
        public static string ModDataFolder;
        public static string SC2Folder;
        public static bool PersistentLoading;
        public static bool EnableLogging;
        public static bool AbortSaveLoad;
        public static bool SaveBlock;
        public static bool LoadingPhase;

        // Reads the value of a "$Key <<value>>" line; key is passed with its trailing space.
        public static string ReadCFG(string file, string key)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith(key))
                {
                    // For "$Version <<1.1>>" with key "$Version ", start is just past "<<" and the
                    // length runs to the last ">>", giving "1.1". The first line starting with the
                    // key wins.
                    int start = line.IndexOf("<<") + 2;
                    return line.Substring(start, line.LastIndexOf(">>") - start);
                }
            }
            return "No Data for " + key;
        }

        public static void NewSettings()
        {
            ModDataFolder = SC2MMData.GetAppDataPath();
            SC2Folder = SC2MMData.GetSupCom2Path();
            PersistentLoading = false;
            EnableLogging = true;
        }
    }
}
