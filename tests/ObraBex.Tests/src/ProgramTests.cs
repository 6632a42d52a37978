/*
 * Starts the program through its own Main, with a saved report's path as argument, and checks that
 * the main window opens that report. The test runs again in a separate process started from the
 * tests' folder, so that the program finds its plug-ins.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ObraBex.Tests.Processus;

namespace ObraBex.Tests
{
    /// <summary>
    /// The program's start, run as the process's own Main.
    /// </summary>
    public class ProgramTests
    {
        private static readonly string rapport_en_argument = Path.Combine(Path.GetTempPath(), "obrabex-argument.ccerapport");

        private static void Demarrer_le_programme()
        {
            typeof(MDIForm).Assembly.GetType("ObraBex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void Le_demarrage_ouvre_le_rapport_donne_en_argument()
        {
            // In the test host, this call reruns the test in a new process with the report path as
            // argument, and the test ends here.
            if (Relancer(this, new[] { rapport_en_argument }))
                return;
            MDIForm premier = MainTests.Fenetre_principale();
            Main test = MainTests.Nouveau_test(premier);
            Champ<RadioButton>(test, "radioButton2").Checked = true;
            MainTests.Tester(test, "hamming84", "BruitBlanc", MainTests.Texte_source()).Enregistrer(rapport_en_argument);
            // The first window is disposed, so Pendant can only pick the window that the program
            // opens.
            premier.Dispose();

            Pendant(Demarrer_le_programme, f => f is MDIForm, mdi => {
                Rapport rapport = ((MDIForm)mdi).MdiChildren.OfType<Rapport>().Single();
                Assert.Equal("Rapport - " + rapport_en_argument, rapport.Text);
                Assert.Equal(File.ReadAllText(MainTests.Texte_source()), rapport.richTextBox1.Text);
            });
        }
    }
}
