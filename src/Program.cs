/*
 * Entry point: runs the main window's message loop on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace SupCom2_Mod_Manager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
