using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObraBex.Tests
{
    /// <summary>
    /// Under Mono, Application.StartupPath is the folder of the process's first argument: in the test host, the
    /// SDK's folder. A test that needs the plugins folder beside it runs again in "mono ObraBex.Tests.exe", started
    /// from the tests' own folder, and that process goes through the test itself.
    /// </summary>
    static class Processus
    {
        private const string Variable = "OBRABEX_TEST";
        private static readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObraBex.Tests.exe");
        private static bool dans_processus;

        /// <summary>
        /// In the test host: runs the calling test in a new process with these arguments, fails with its output if
        /// it fails, and returns true. In that process: returns false, and the test goes on.
        /// </summary>
        public static bool Relancer(object test, string[] arguments = null, [CallerMemberName] string methode = null)
        {
            if (dans_processus)
                return false;
            using (Process p = Demarrer(test.GetType().FullName + " " + methode, arguments ?? new string[0]))
            {
                var sortie = p.StandardOutput.ReadToEndAsync();
                var erreurs = p.StandardError.ReadToEndAsync();
                bool fini = p.WaitForExit(180000);
                if (!fini)
                    p.Kill();
                Assert.True(fini && p.ExitCode == 0, sortie.Result + erreurs.Result);
            }
            return true;
        }

        /// <summary>
        /// Starts "mono ObraBex.Tests.exe" on a test.
        /// </summary>
        private static Process Demarrer(string test, params string[] arguments)
        {
            var info = new ProcessStartInfo("mono", string.Join(" ", new[] { exe }.Concat(arguments).Select(a => "\"" + a + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.EnvironmentVariables[Variable] = test;
            return Process.Start(info);
        }

        private static int Main()
        {
            dans_processus = true;
            string test = Environment.GetEnvironmentVariable(Variable);
            Type type = typeof(Processus).Assembly.GetType(test.Split(' ')[0]);
            try
            {
                type.GetMethod(test.Split(' ')[1]).Invoke(Activator.CreateInstance(type), null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
        }

        /// <summary>
        /// Runs action, which waits in a message loop, hands the first open window that trouver picks to verifier,
        /// then closes that window so that action ends. A timer looks for it: Mono raises no Idle in a modal loop
        /// that runs inside Application.DoEvents.
        /// </summary>
        public static void Pendant(Action action, Func<Form, bool> trouver, Action<Form> verifier)
        {
            Exception erreur = null;
            bool vu = false;
            using (System.Windows.Forms.Timer minuterie = new System.Windows.Forms.Timer())
            {
                minuterie.Interval = 50;
                minuterie.Tick += (sender, e) => {
                    Form fenetre = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(trouver);
                    if (fenetre == null)
                        return;
                    minuterie.Stop();
                    vu = true;
                    try { verifier(fenetre); }
                    catch (Exception ex) { erreur = ex; }
                    fenetre.Close();
                };
                minuterie.Start();
                action();
            }
            Assert.True(vu, "aucune fenêtre ne s'est ouverte");
            if (erreur != null)
                throw erreur;
        }

        /// <summary>
        /// The text of a Mono message box.
        /// </summary>
        public static string Message(Form boite)
        {
            return (string)boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(boite);
        }

        /// <summary>
        /// Runs the message loop until condition holds.
        /// </summary>
        public static void Attendre(Func<bool> condition)
        {
            Stopwatch temps = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(temps.Elapsed.TotalSeconds < 120, "délai dépassé");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A private field of a window.
        /// </summary>
        public static T Champ<T>(object objet, string nom)
        {
            return (T)objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objet);
        }
    }
}
