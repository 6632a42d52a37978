/*
 * Drives the test window through the main window's menu and its own controls, reaching fields by
 * name through Champ and waiting on the UI with Attendre and Pendant. Fenetre_principale,
 * Nouveau_test and Tester are chained by each test: open the container, add a test window, pick
 * plug-ins and a file, and take the report. Each test returns at once when Relancer(this) returns
 * true. The tests check configuration numbers, swapping and unloading of plug-in controls and
 * menus, warnings on a bad configuration, and the report's save and reopen round trip. They also
 * check the exact corrected output of a text test.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ObraBex.Tests.Processus;

namespace ObraBex.Tests
{
    /// <summary>
    /// The test window (Main) in the main window, with the plug-ins of the plugins folder beside the tests.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// Sets IsMdiContainer here because MDIForm's layout code does not, and the menu handler's
        /// MdiParent assignment needs a container.
        /// </summary>
        internal static MDIForm Fenetre_principale()
        {
            MDIForm mdi = new MDIForm();
            mdi.IsMdiContainer = true;
            mdi.Show();
            return mdi;
        }

        /// <summary>
        /// A click on the main window's own "Nouveau test" item.
        /// </summary>
        internal static Main Nouveau_test(MDIForm mdi)
        {
            // Snapshots the children first, so the window added by the click is found by set
            // difference. Single throws unless the click added exactly one child, and Cast throws
            // if it is not a Main.
            Form[] avant = mdi.MdiChildren;
            mdi.MainMenuStrip.Items["nouveauTestToolStripMenuItem"].PerformClick();
            return mdi.MdiChildren.Except(avant).Cast<Main>().Single();
        }

        /// <summary>
        /// Picks the plug-ins and the file, clicks "Tester" and waits for the end of the test.
        /// </summary>
        internal static Rapport Tester(Main test, string code, string generateur, string fichier)
        {
            // The combo boxes take the plug-in names as strings, the same names the other tests
            // compare against Items.
            Champ<ComboBox>(test, "cbCodes").SelectedItem = code;
            Champ<ComboBox>(test, "cbPerturb").SelectedItem = generateur;
            Champ<TextBox>(test, "textBox1").Text = fichier;
            Champ<Button>(test, "Run_Test").PerformClick();
            // Takes the last Rapport child as the report of this run, which is why a test window
            // can run Tester several times in turn.
            Rapport rapport = test.MdiParent.MdiChildren.OfType<Rapport>().Last();
            // The report's tab control becoming enabled is the condition treated as the end of the
            // test.
            Attendre(() => rapport.tabControl1.Enabled);
            return rapport;
        }

        /// <summary>
        /// Writes the 40-character ASCII sentence 20 times, giving 800 bytes or 6400 bits, to the
        /// same temp path on each call.
        /// </summary>
        internal static string Texte_source()
        {
            string texte = Path.Combine(Path.GetTempPath(), "obrabex-source.txt");
            File.WriteAllText(texte, string.Concat(Enumerable.Repeat("Un code correcteur remet les bits faux. ", 20)));
            return texte;
        }

        [Fact]
        public void Nouveau_test_ouvre_une_fenetre_par_numero_de_configuration()
        {
            if (Relancer(this))
                return;
            MDIForm mdi = Fenetre_principale();
            Main premier = Nouveau_test(mdi);
            Main second = Nouveau_test(mdi);
            // Each click on "Nouveau test" should give its window a different num_config.
            Assert.NotEqual(Champ<int>(premier, "num_config"), Champ<int>(second, "num_config"));
        }

        [Fact]
        public void Un_autre_choix_remplace_le_plugin_et_la_fermeture_les_decharge()
        {
            if (Relancer(this))
                return;
            MDIForm mdi = Fenetre_principale();
            Main test = Nouveau_test(mdi);
            MenuStrip menu = Champ<MenuStrip>(test, "menuStrip1");
            SplitContainer choix = Champ<SplitContainer>(test, "MainContenair");
            ComboBox codes = Champ<ComboBox>(test, "cbCodes");
            // The sorted names expect exactly these two codes and two error generators in the
            // plugins folder.
            Assert.Equal(new[] { "hamming74", "hamming84" }, codes.Items.Cast<string>().OrderBy(nom => nom));
            Assert.Equal(new[] { "BruitBlanc", "Pourcent" }, Champ<ComboBox>(test, "cbPerturb").Items.Cast<string>().OrderBy(nom => nom));

            // Choosing hamming74 and then hamming84 checks that the first plug-in's menu and
            // button are removed, not added beside the second's.
            codes.SelectedItem = "hamming74";
            codes.SelectedItem = "hamming84";
            Champ<ComboBox>(test, "cbPerturb").SelectedItem = "Pourcent";
            Assert.Equal(new[] { "Hamming (8,4)", "Perturbation par %" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
            // With false, Find searches only direct children, so one button means the replaced
            // plug-in's button is gone from Panel1.
            Assert.Single(choix.Panel1.Controls.Find("btnPropertiCorrect", false));
            Assert.False(choix.Panel1.Controls["btnPropertiCorrect"].Enabled);
            Assert.True(choix.Panel2.Controls["btnPropertiCorrect"].Enabled);

            // A click on the test window makes it the active child again, and Mono's MDI code merges its menus.
            Nouveau_test(mdi).Activate();
            test.Activate();
            // After the other window is activated and this one activated again, the main strip
            // still shows only its own two items.
            Assert.Equal(new[] { "Nouveau test", "Ouvrir *.ccerapport" }, mdi.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));

            // Seen in FormClosed, after the window's own handler and before the window is disposed.
            int restants = -1;
            // Sums the menu entries and both plug-in buttons, so any one left behind makes the
            // total non-zero.
            test.FormClosed += (sender, e) => restants = menu.Items.Count + choix.Panel1.Controls.Find("btnPropertiCorrect", false).Length + choix.Panel2.Controls.Find("btnPropertiCorrect", false).Length;
            test.Close();
            Assert.Equal(0, restants);
        }

        [Fact]
        public void Tester_sans_fichier_ni_plugin_avertit_de_chaque_probleme()
        {
            if (Relancer(this))
                return;
            Main test = Nouveau_test(Fenetre_principale());
            Button tester = Champ<Button>(test, "Run_Test");
            // With no file chosen, only the missing-file warning is expected in the modal box.
            Pendant(tester.PerformClick, f => f.Modal, boite => Assert.Contains("Vous n'avez pas sélectionner de fichier source !", Message(boite)));

            // A text file with radioButton2 left unchecked is tested as an image, so the format
            // warning joins both missing plug-in warnings in one box.
            Champ<TextBox>(test, "textBox1").Text = Texte_source();
            Pendant(tester.PerformClick, f => f.Modal, boite => {
                Assert.Equal("Erreur de configuration", boite.Text);
                Assert.Contains("n'est pas dans un format image valide !", Message(boite));
                Assert.Contains("Vous n'avez pas sélectionner de code correcteur !", Message(boite));
                Assert.Contains("Vous n'avez pas sélectionner de code génerateur d'erreurs !", Message(boite));
            });
            // The button stays enabled after a refused start, so the user can correct and try
            // again.
            Assert.True(tester.Enabled);
        }

        [Fact]
        public void Un_test_d_image_remplit_le_rapport_qui_s_enregistre_et_se_rouvre()
        {
            if (Relancer(this))
                return;
            string image = Path.Combine(Path.GetTempPath(), "obrabex-source.bmp");
            // Draws one diagonal. At x = 15 the channels are 240, 15 and 90, all within FromArgb's
            // 0 to 255 range.
            using (Bitmap dessin = new Bitmap(16, 16, PixelFormat.Format24bppRgb))
            {
                for (int x = 0; x < 16; x++)
                    dessin.SetPixel(x, x, Color.FromArgb(x * 16, 255 - x * 16, 90));
                dessin.Save(image, ImageFormat.Bmp);
            }
            Main test = Nouveau_test(Fenetre_principale());
            Rapport rapport = Tester(test, "hamming74", "Pourcent", image);

            string dossier = (string)rapport.rapport_info["Working_directory"];
            // These three file names are expected in the working directory of an image test.
            foreach (string fichier in new[] { "source.bmp", "image_erronee.bmp", "image_apres_correction.bmp" })
                Assert.True(File.Exists(Path.Combine(dossier, fichier)), fichier);
            // The range 0 to nb_erreur_genere - 1 requires at least one error to be generated and
            // at least one to be corrected.
            Assert.InRange((int)rapport.rapport_info["nb_non_corrige"], 0, (int)rapport.rapport_info["nb_erreur_genere"] - 1);
            // Matches the "Key : Value" line that Rapport writes for each table entry.
            Assert.Contains("nb_erreur_genere : " + rapport.rapport_info["nb_erreur_genere"], rapport.textBox1.Text);
            Assert.NotNull(rapport.pictureBox4.Image);

            string chemin = Path.Combine(Path.GetTempPath(), "obrabex-image.ccerapport");
            // Round-trips the table through Enregistrer and the path constructor, which reloads
            // the images from the same working directory.
            rapport.Enregistrer(chemin);
            Rapport rouvert = new Rapport(chemin, true);
            Assert.Equal(rapport.tabControl1.TabPages[0].Controls.OfType<Label>().Select(label => label.Text),
                rouvert.tabControl1.TabPages[0].Controls.OfType<Label>().Select(label => label.Text));
            // An image report's second tab should hold the three picture boxes in source,
            // erroneous, corrected order.
            Assert.Equal(new[] { rouvert.pictureBox6, rouvert.pictureBox5, rouvert.pictureBox4 }, rouvert.tabControl1.TabPages[1].Controls.Cast<Control>());
            Assert.NotNull(rouvert.pictureBox5.Image);

            // Palette images: a GIF is redrawn into source.bmp, an 8-bit BMP is tested as it is.
            string gif = Path.Combine(Path.GetTempPath(), "obrabex-source.gif");
            string bmp8 = Path.Combine(Path.GetTempPath(), "obrabex-source-8.bmp");
            using (Image dessin = Image.FromFile(image))
                dessin.Save(gif, ImageFormat.Gif);
            // A new 8-bit indexed bitmap has every pixel on palette index 0.
            using (Bitmap dessin = new Bitmap(16, 16, PixelFormat.Format8bppIndexed))
                dessin.Save(bmp8, ImageFormat.Bmp);
            foreach (string palette in new[] { gif, bmp8 })
                Assert.NotNull(Tester(test, "hamming74", "Pourcent", palette).pictureBox4.Image);
        }

        [Fact]
        public void Une_etape_qui_echoue_est_signalee_et_rend_la_fenetre()
        {
            if (Relancer(this))
                return;
            Main test = Nouveau_test(Fenetre_principale());
            // radioButton2 selects a text test; the last test checks this through the "Ouvrir un
            // fichier texte" dialog title.
            Champ<RadioButton>(test, "radioButton2").Checked = true;
            string vide = Path.Combine(Path.GetTempPath(), "obrabex-vide.txt");
            // A 0-byte source gives the test no bits to process.
            File.WriteAllText(vide, "");
            Champ<ComboBox>(test, "cbCodes").SelectedItem = "hamming84";
            Champ<ComboBox>(test, "cbPerturb").SelectedItem = "Pourcent";
            Champ<TextBox>(test, "textBox1").Text = vide;
            Button tester = Champ<Button>(test, "Run_Test");
            // The action clicks and then waits for the button to be enabled again, while the modal
            // box titled "Erreur" is checked.
            Pendant(() => { tester.PerformClick(); Attendre(() => tester.Enabled); }, f => f.Modal, boite => Assert.Equal("Erreur", boite.Text));
            Assert.True(tester.Enabled);
            // A failed step should open no report window.
            Assert.Empty(test.MdiParent.MdiChildren.OfType<Rapport>());
        }

        [Fact]
        public void Un_test_de_texte_avec_hamming84_et_bruit_blanc_corrige_toutes_les_erreurs()
        {
            if (Relancer(this))
                return;
            Main test = Nouveau_test(Fenetre_principale());
            Champ<RadioButton>(test, "radioButton2").Checked = true;
            Assert.Equal("Ouvrir un fichier texte", Champ<OpenFileDialog>(test, "OFD").Title);
            string source = Texte_source();
            // White noise may put two errors in one word, which no code corrects: at 0.1 % they stay far apart.
            Champ<ComboBox>(test, "cbPerturb").SelectedItem = "BruitBlanc";
            // Lowers the generator's rate before the run; 0.1 % of 6400 source bits would be about
            // 6 bits before coding.
            Champ<AssemblyLoader>(test, "gepert").parametre["Pourcentage"] = 0.1f;
            // Each start numbers its tests alike, so a longer file from an earlier start may wait in the folder.
            string dossier_prevu = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "DRARINIX Team", "DRARINIX Testeur", "Test " + Champ<int>(test, "num_config") + "0");
            Directory.CreateDirectory(dossier_prevu);
            // Leaves a corrected file longer than the source, so the equality check below fails if
            // the run does not replace the whole file.
            File.WriteAllText(Path.Combine(dossier_prevu, "texte_apres_correction.txt"), File.ReadAllText(source) + "et un reste.");
            Rapport rapport = Tester(test, "hamming84", "BruitBlanc", source);

            string dossier = (string)rapport.rapport_info["Working_directory"];
            Assert.True(File.Exists(Path.Combine(dossier, "texte_errone.txt")));
            Assert.Equal(File.ReadAllText(source), File.ReadAllText(Path.Combine(dossier, "texte_apres_correction.txt")));
            Assert.True((int)rapport.rapport_info["nb_erreur_genere"] > 0);
            // Only zero uncorrected errors is accepted, so every generated error must be
            // corrected.
            Assert.Equal(0, (int)rapport.rapport_info["nb_non_corrige"]);
            Assert.Equal(File.ReadAllText(source), rapport.richTextBox3.Text);
        }
    }
}
