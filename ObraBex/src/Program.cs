/*
 * Starts the Windows Forms application as a single instance. If no other process shares this one's
 * name, it opens the MDI main window, adding a report child window when the only argument is an
 * existing file. Otherwise it shows an error message and exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObraBex {

    /// <summary>
    ///     Point d'entrée principal de l'application
    /// </summary>
    internal static class Program {

        /// <summary>
        ///     Start
        /// </summary>
        [STAThread]
        private static void Main() {

            // enable rendering
            Application.EnableVisualStyles();
            // Must run before any form is created, so it comes ahead of the process check and the
            // MDI window.
            Application.SetCompatibleTextRenderingDefault(false);

            // Check process
            if (!CheckProcess()) {

                // Create & run MDI window
                var mdi = new MDIForm();
                mdi.IsMdiContainer = true;

                // find the arguments
                string[] parameters = Environment.GetCommandLineArgs();

                // Index 0 holds the executable path, so a length of 2 means exactly one user
                // argument, as in "app.exe file.ccerapport".
                if (parameters.Length == 2 && System.IO.File.Exists(parameters[1]) == true) {

                    var child = new Rapport(parameters[1], true);
                    child.MdiParent = mdi;
                    child.Text = "Rapport - " + parameters[1];
                    child.Show();
                }

                // Blocks until the MDI window closes.
                Application.Run(mdi);

            } else {

                // get arguments
                Console.WriteLine("Arguments de ligne de commande");
                string[] parameters = Environment.GetCommandLineArgs();

                if (parameters.Length == 2) {
                    MessageBox.Show("Application déjà lancée.\r\n Veuillez séléctionner \"Ouvrir *.ccerapport\" pour ouvrir ce rapport : \"" + parameters[1] + "\"!", "Erreur");
                } else {
                    MessageBox.Show("Application déjà lancée", "Erreur");
                }

                // cancel program
                Application.Exit();
            }

        }

        /// <summary>
        /// Returns true when any other process has the same name but a different Id.
        /// </summary>
        private static bool CheckProcess() {

            // check process
            Process proc = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcesses();

            foreach (Process p in processes) {
                if (proc.Id != p.Id && proc.ProcessName == p.ProcessName) {

                    return true;
                }
            }
            return false;
        }
    }
}
