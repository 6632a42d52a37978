/*
 * Shows the result of one test in three tabs: captions, the source, erroneous and corrected files,
 * and a dump of every entry of the test's table. The public Rapport(type) builds an empty window
 * and places either the three rich text boxes or the three picture boxes in the second tab. The
 * path constructor reads a saved table through Lire, then chains to the private constructor, which
 * runs Rapport(type) first and then fills the captions, the dump and the three views. Enregistrer
 * writes rapport_info with the same BinaryFormatter, so a saved file holds only the table. The
 * displayed files are loaded again from the paths stored in it, so they must still exist when the
 * report is reopened.
 */
namespace ObraBex {
    /// <summary>
    /// Report window of a test: Main fills it while the test runs, it saves the test's table as a *.ccerapport
    /// file, and shows such a file again
    /// </summary>
    public class Rapport : System.Windows.Forms.Form {
        /// <summary>
        /// Copy of the test's table, handed over by Main when the test ends, or read back from a saved report
        /// </summary>
        public System.Collections.Hashtable rapport_info;
        /// <summary>
        /// Visual Studio provided fields contenaing informations about this form layout, written by Main
        /// </summary>
        public System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// The second tab gets no controls here; the constructor picks its content by test type.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Label label23;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.RichTextBox richTextBox1;
        public System.Windows.Forms.RichTextBox richTextBox2;
        public System.Windows.Forms.RichTextBox richTextBox3;
        public System.Windows.Forms.PictureBox pictureBox6;
        public System.Windows.Forms.PictureBox pictureBox5;
        public System.Windows.Forms.PictureBox pictureBox4;
        /// <summary>
        /// Calls btnEnregistrer_Click, which saves rapport_info through SFD.
        /// </summary>
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.SaveFileDialog SFD;

        /// <summary>
        /// Places every caption 20 pixels below the one before it, from 6 to 346, with the save
        /// button below them at 370.
        /// </summary>
        private void InitializeComponent() {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.btnEnregistrer);
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Résultats";
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Fichiers source, erroné et corrigé";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.textBox1);
            this.tabPage3.Controls.Add(this.textBox2);
            this.tabPage3.Controls.Add(this.textBox3);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Détails";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 46);
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 66);
            this.label4.Name = "label4";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 86);
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 106);
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 126);
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 146);
            this.label9.Name = "label9";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 166);
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 186);
            this.label12.Name = "label12";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 206);
            this.label15.Name = "label15";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 226);
            this.label16.Name = "label16";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 246);
            this.label19.Name = "label19";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 266);
            this.label20.Name = "label20";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 286);
            this.label23.Name = "label23";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 306);
            this.label24.Name = "label24";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 326);
            this.label26.Name = "label26";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 346);
            this.label27.Name = "label27";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 6);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(400, 420);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(412, 6);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(200, 207);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(412, 219);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(200, 207);
            // 
            // richTextBox1, richTextBox2, richTextBox3 (text) and pictureBox6, pictureBox5, pictureBox4 (image):
            // source, erroneous and corrected file, side by side
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 6);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(200, 420);
            this.richTextBox2.Location = new System.Drawing.Point(212, 6);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(200, 420);
            this.richTextBox3.Location = new System.Drawing.Point(418, 6);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(200, 420);
            this.pictureBox6.Location = new System.Drawing.Point(6, 6);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(200, 420);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.Location = new System.Drawing.Point(212, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(200, 420);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.Location = new System.Drawing.Point(418, 6);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(200, 420);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Location = new System.Drawing.Point(6, 370);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(110, 24);
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // SFD
            // 
            this.SFD.DefaultExt = "ccerapport";
            this.SFD.Filter = "Rapport de test|*.ccerapport";
            this.SFD.RestoreDirectory = true;
            this.SFD.Title = "Enregistrer le rapport";
            // 
            // Rapport
            // 
            this.ClientSize = new System.Drawing.Size(632, 458);
            this.Controls.Add(this.tabControl1);
            this.Name = "Rapport";
            this.Text = "Rapport";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates an empty report for a test of type "texte" or "image", which shows its three files as text or as pictures
        /// </summary>
        public Rapport(string type) {
            InitializeComponent();
            // Only the exact string "texte" selects the text views; any other type, "image"
            // included, gets the picture boxes.
            if (type == "texte") {
                // AddRange keeps this order, so the tab's Controls read source, erroneous,
                // corrected from left to right.
                this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.richTextBox1, this.richTextBox2, this.richTextBox3 });
            }
            else {
                this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox6, this.pictureBox5, this.pictureBox4 });
            }
        }

        /// <summary>
        /// Opens a saved *.ccerapport file and shows the report as the finished test did
        /// </summary>
        public Rapport(string path, bool ouvrir) : this(Lire(path)) {
        }

        /// <summary>
        /// Chaining to Rapport(type) builds the layout and the second tab before any caption or
        /// view below is filled. If the table has no "Type" key, the indexer gives null and
        /// ToString throws before the window exists.
        /// </summary>
        private Rapport(System.Collections.Hashtable informations) : this(informations["Type"].ToString()) {
            // Keeps the table read from disk, so saving this reopened report writes the same
            // entries back.
            rapport_info = informations;
            //the same captions as Main writes when the test ends
            label1.Text = "Nom du fichier source : " + informations["Source_nom_fichier"].ToString();
            label2.Text = "Adresse du fichier source : " + informations["Source_adresse_fichier"].ToString();
            // Each of these keys must be present, since a missing key gives null and ToString
            // throws.
            label3.Text = "Taille en octets : " + informations["Source_taille"].ToString() + " (" + informations["Source_taille_k"].ToString() + " Ko)";
            label4.Text = "Taille en bits : " + informations["Source_taille_bit"].ToString() + " (" + informations["Source_taille_bit_k"].ToString() + " Kb)";
            label6.Text = "Adesse du fichier erroné : " + informations["Erreur_adresse_fichier"].ToString();
            label7.Text = "Adresse du fichier corrigé : " + informations["Correction_adresse_fichier"].ToString();
            label8.Text = "Dossier de travail : " + informations["Working_directory"].ToString();
            label9.Text = "Type de fichier : " + informations["Type"].ToString();
            label11.Text = "Génération d'erreur avec : " + informations["Générateur_erreur"].ToString();
            label12.Text = "Algorythme correcteur : " + informations["Correcteur"].ToString();
            label15.Text = "Temps de codage : " + informations["Code_temps_f"].ToString();
            label16.Text = "Utilisation mémoire : " + informations["Code_memoire"].ToString();
            label19.Text = "Temps de correction : " + informations["Corrige_temps_f"].ToString();
            label20.Text = "Utilisation mémoire : " + informations["Corrige_memoire"].ToString();
            label23.Text = "En octets : " + informations["Code_taille"].ToString() + " (" + informations["Code_taille_k"].ToString() + "Ko)";
            label24.Text = "En bits : " + informations["Code_taille_bit"].ToString() + " (" + informations["Code_taille_bit_k"].ToString() + "Kb)";
            label26.Text = "% d'erreurs corrigées : " + informations["Pourcen_erreur_correct"].ToString();
            label27.Text = "% d'intégrité du message d'origine par rapport au message final : " + informations["Pourcen_inte_final"].ToString() +
                " - % d'intégrité du message d'origine par rapport au message erroné : " + informations["Pourcen_inte_errone"].ToString();
            // Builds the dump from every entry of the table, in the Hashtable's own enumeration
            // order, which does not follow insertion order.
            string contenu = "";
            foreach (System.Collections.DictionaryEntry i in informations) {
                // Gives one "Key : Value" line per entry, ended by CRLF. The tests look for this
                // exact form in textBox1.
                contenu += i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            textBox1.Text = contenu;
            //loads the source, erroneous and corrected files again from the working directory
            if (informations["Type"].ToString() == "texte") {
                // LoadFile throws if a stored path no longer exists, which ends the constructor
                // before the window is shown.
                richTextBox1.LoadFile(informations["Source_adresse_fichier"].ToString(), System.Windows.Forms.RichTextBoxStreamType.PlainText);
                richTextBox2.LoadFile(informations["Erreur_adresse_fichier"].ToString(), System.Windows.Forms.RichTextBoxStreamType.PlainText);
                richTextBox3.LoadFile(informations["Correction_adresse_fichier"].ToString(), System.Windows.Forms.RichTextBoxStreamType.PlainText);
            }
            else {
                // Load reads each image synchronously from the stored path, in the same order as
                // the text views.
                pictureBox6.Load(informations["Source_adresse_fichier"].ToString());
                pictureBox5.Load(informations["Erreur_adresse_fichier"].ToString());
                pictureBox4.Load(informations["Correction_adresse_fichier"].ToString());
            }
        }

        //reads the table of a saved report
        private static System.Collections.Hashtable Lire(string path) {
            // The using block closes the file even when Deserialize throws.
            using (System.IO.FileStream fichier = System.IO.File.OpenRead(path)) {
                // If the file's root object is not a Hashtable, the cast throws
                // InvalidCastException.
                return (System.Collections.Hashtable)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fichier);
            }
        }

        /// <summary>
        /// Writes the test's table to a *.ccerapport file
        /// </summary>
        internal void Enregistrer(string path) {
            // File.Create truncates an existing report at the same path before writing.
            using (System.IO.FileStream fichier = System.IO.File.Create(path)) {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fichier, rapport_info);
            }
        }

        private void btnEnregistrer_Click(object sender, System.EventArgs e) {
            // Cancelling the dialog leaves the window unchanged and writes nothing.
            if (SFD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                Enregistrer(SFD.FileName);
            }
        }
    }
}
