/*
 * Loads each built plug-in DLL into one AssemblyLoader, which puts the plug-in's menu entry and
 * properties button on a fresh MenuStrip and Panel, then works the plug-in through Code, Corrige
 * and Decode. The Hamming codes must repair one flipped entry per word, and the generators must
 * invert a set share of their input. Their dialogs are driven through Processus.Pendant. Load must
 * also say why a file fails to load.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObraBex.Tests
{
    /// <summary>
    /// The plug-ins as built, in the plugins folder beside the tests, loaded by the program's own AssemblyLoader.
    /// </summary>
    public class PluginsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets an empty menu and panel.
        /// </summary>
        private readonly MenuStrip menu = new MenuStrip();
        private readonly Panel panel = new Panel();
        private readonly AssemblyLoader loader;

        public PluginsTests()
        {
            loader = new AssemblyLoader(menu, panel);
        }

        private static string Chemin(string dll)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins", dll + ".dll");
        }

        [Theory]
        [InlineData("hamming74_drarinix", "Hamming (7,4)", 7)]
        [InlineData("hamming84_drarinix", "Hamming (8,4)", 8)]
        public void Un_code_corrige_une_entree_fausse_par_mot_que_le_decodage_laisse(string dll, string titre, int longueur_mot)
        {
            // The loader's error text is the failure message, so a plug-in that will not load
            // shows why.
            Assert.True(loader.Load(Chemin(dll), 22, 187), loader.GetErrorMessage());
            Assert.Equal(titre, menu.Items["mnuCorrect"].Text);
            Assert.Equal("Propriétés", panel.Controls["btnPropertiCorrect"].Text);
            Assert.False(panel.Controls["btnPropertiCorrect"].Enabled);

            // As many words as a codeword has entries, word k flipped at entry k: every syndrome is met once.
            Random hasard = new Random(7);
            // Each word carries four bits: with words of 7 entries, 28 bits give 7 words, so the
            // coded result must hold 7 × 7 = 49 entries.
            byte[] message = Enumerable.Range(0, 4 * longueur_mot).Select(i => (byte)hasard.Next(2)).ToArray();
            byte[] code = loader.Code(message);
            Assert.Equal(longueur_mot * longueur_mot, code.Length);
            // Flipping entry k of word k leaves exactly one error in every word, each at a
            // different position.
            for (int k = 0; k < longueur_mot; k++)
                code[k * longueur_mot + k] ^= 1;
            Assert.Equal(message, loader.Corrige(code));
            Assert.NotEqual(message, loader.Decode(code));

            Assert.True(loader.UnLoad());
            Assert.Empty(menu.Items);
            Assert.Empty(panel.Controls);
        }

        [Theory]
        [InlineData("Pourcent_ge")]
        [InlineData("BruitBlanc_ge")]
        public void Un_generateur_inverse_son_pourcentage_des_entrees_et_au_moins_une(string dll)
        {
            Assert.True(loader.Load(Chemin(dll), 21, 187), loader.GetErrorMessage());
            Assert.Equal(5f, loader.parametre["Pourcentage"]);
            Assert.True(panel.Controls["btnPropertiCorrect"].Enabled);

            // All entries start at zero, so each inverted one reads 1: 5% of 1000 gives 50.
            Assert.Equal(50, loader.Code(new byte[1000]).Count(b => b == 1));
            // 5% of 10 entries is half an entry, yet one is still inverted.
            Assert.Equal(1, loader.Code(new byte[10]).Count(b => b == 1));
        }

        [Theory]
        [InlineData("Pourcent_ge")]
        [InlineData("BruitBlanc_ge")]
        public void Le_bouton_proprietes_ouvre_le_reglage_du_pourcentage(string dll)
        {
            loader.Load(Chemin(dll), 21, 187);
            // Clicking the button blocks in a modal dialog, and Pendant checks that dialog and
            // closes it so the click returns.
            Processus.Pendant(((Button)panel.Controls["btnPropertiCorrect"]).PerformClick, f => f.Modal, dialogue => {
                TrackBar curseur = (TrackBar)dialogue.Controls["Pourcent"];
                Assert.Equal(50, curseur.Value);
                // The slider counts tenths of a percent: 50 out of 500 shows as 5%.
                Assert.Equal(500, curseur.Maximum);
                Assert.Equal("5%", dialogue.Controls["text_percent"].Text);
                curseur.Value = 123;
                // Setting Value raises no Scroll, so OnScroll is called by reflection to make the
                // dialog pass 123, that is 12.3%, to the loader.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(curseur, new object[] { EventArgs.Empty });
            });
            Assert.Equal(12.3f, loader.parametre["Pourcentage"]);
        }

        [Theory]
        [InlineData("hamming74_drarinix")]
        [InlineData("hamming84_drarinix")]
        [InlineData("Pourcent_ge")]
        [InlineData("BruitBlanc_ge")]
        public void A_propos_montre_l_equipe(string dll)
        {
            loader.Load(Chemin(dll), 21, 187);
            ToolStripMenuItem item = (ToolStripMenuItem)menu.Items[0];
            Assert.Equal(new[] { "a propos", "comment il marche?" }, item.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text.ToLower()));
            Processus.Pendant(item.DropDownItems[0].PerformClick, f => f.Modal, boite => {
                Assert.Equal("About", boite.Text);
                Assert.Contains(" Team - ", Processus.Message(boite));
            });
        }

        [Fact]
        public void Load_dit_pourquoi_un_fichier_ne_se_charge_pas()
        {
            Assert.False(loader.Load(Chemin("absent_drarinix"), 0, 0));
            Assert.Equal("Le fichier n'existe pas.", loader.GetErrorMessage());

            // A text file with a .dll name must fail as a corrupt assembly, not as a missing file.
            string texte = Path.Combine(Path.GetTempPath(), "obrabex-pas-une-dll.dll");
            File.WriteAllText(texte, "pas une dll");
            Assert.False(loader.Load(texte, 0, 0));
            Assert.StartsWith("Le fichier assembly est corrompu.", loader.GetErrorMessage());

            Assert.False(loader.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommonTypes.dll"), 0, 0));
            Assert.Equal("La DLL spécifié ne contient aucun module valide.", loader.GetErrorMessage());
        }
    }
}
