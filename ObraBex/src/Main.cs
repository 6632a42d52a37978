namespace ObraBex {
    /// <summary>
    /// Fenêtre principal de l'application, c'est ici que se trouve tout le code permettant de réaliser les tests,
    /// ainsi que la gestion de la configuration en cours (plugins sélectionnés etc)
    /// </summary>
    public class Main : System.Windows.Forms.Form {
        /// <summary>
        /// constant which specify the file size limit for the selected source file to avoid stack overflow or system crash
        /// </summary>
        private const int max_file_size = 225000000;
        /// <summary>
        /// System provided generated field needed to handle the release of the object created during initilization
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Removes the allocated memory, copmponent, etc. Called automatically by wniform created by the hôst when the form is closed
        /// </summary>
        /// <param name="disposing">tells if the form with all its child control are still in working condition</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.SplitContainer MainContenair;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.Button Run_Test;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.Label lblCode;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ComboBox cbCodes;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.Label lblPerturb;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ComboBox cbPerturb;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.SplitContainer SplitSource;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton2;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.Button btnParcour;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.OpenFileDialog OFD;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.ComponentModel.BackgroundWorker travail;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.GroupBox avancement;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip2;
        /// <summary>
        /// Asssembly loader instance, that permetes to create, manipulates plugins for the encodeing / decoding codes
        /// </summary>
        private AssemblyLoader codecr;
        /// <summary>
        /// Assembly loader instance, that permetes to create, manipulates plugins for the perturbator codes
        /// </summary>
        private AssemblyLoader gepert;
        /// <summary>
        /// Stores the window that sums up all the test log.
        /// </summary>
        private Rapport fenetre_rapport;
        /// <summary>
        /// Stores the current test config configuration number for result saving
        /// </summary>
        private int num_config;
        /// <summary>
        /// Stores the current number of test completed
        /// </summary>
        private int num_test;
        /// <summary>
        /// Visual Studio provided method which contains the informations about this form layout
        /// </summary>
#pragma warning disable 1591

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainContenair = new System.Windows.Forms.SplitContainer();
            this.lblCode = new System.Windows.Forms.Label();
            this.cbCodes = new System.Windows.Forms.ComboBox();
            this.lblPerturb = new System.Windows.Forms.Label();
            this.cbPerturb = new System.Windows.Forms.ComboBox();
            this.Run_Test = new System.Windows.Forms.Button();
            this.SplitSource = new System.Windows.Forms.SplitContainer();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnParcour = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.travail = new System.ComponentModel.BackgroundWorker();
            this.avancement = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.MainContenair.Panel1.SuspendLayout();
            this.MainContenair.Panel2.SuspendLayout();
            this.MainContenair.SuspendLayout();
            this.SplitSource.Panel1.SuspendLayout();
            this.SplitSource.Panel2.SuspendLayout();
            this.SplitSource.SuspendLayout();
            this.avancement.SuspendLayout();
            this.SuspendLayout();
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            this.fichierToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            // 
            // MainContenair
            // 
            this.MainContenair.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.MainContenair.IsSplitterFixed = true;
            this.MainContenair.Location = new System.Drawing.Point(13, 115);
            this.MainContenair.Name = "MainContenair";
            this.MainContenair.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainContenair.Panel1
            // 
            this.MainContenair.Panel1.Controls.Add(this.lblCode);
            this.MainContenair.Panel1.Controls.Add(this.cbCodes);
            // 
            // MainContenair.Panel2
            // 
            this.MainContenair.Panel2.Controls.Add(this.lblPerturb);
            this.MainContenair.Panel2.Controls.Add(this.cbPerturb);
            this.MainContenair.Size = new System.Drawing.Size(307, 104);
            this.MainContenair.SplitterDistance = 52;
            this.MainContenair.TabIndex = 0;
            this.MainContenair.TabStop = false;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(3, 6);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(300, 13);
            this.lblCode.TabIndex = 1;
            this.lblCode.Text = "Séléctionnez ici le code correcteur que vous souhaitez tester :";
            // 
            // cbCodes
            // 
            this.cbCodes.FormattingEnabled = true;
            this.cbCodes.Location = new System.Drawing.Point(6, 22);
            this.cbCodes.Name = "cbCodes";
            this.cbCodes.Size = new System.Drawing.Size(181, 21);
            this.cbCodes.TabIndex = 3;
            this.cbCodes.Text = "Cliquez pour sélectionner";
            this.cbCodes.SelectedIndexChanged += new System.EventHandler(this.cbCodes_SelectedIndexChanged);
            // 
            // lblPerturb
            // 
            this.lblPerturb.AutoSize = true;
            this.lblPerturb.Location = new System.Drawing.Point(3, 5);
            this.lblPerturb.Name = "lblPerturb";
            this.lblPerturb.Size = new System.Drawing.Size(250, 13);
            this.lblPerturb.TabIndex = 3;
            this.lblPerturb.Text = "Séléctionnez ici le type de perturbation à appliquer :";
            // 
            // cbPerturb
            // 
            this.cbPerturb.FormattingEnabled = true;
            this.cbPerturb.Location = new System.Drawing.Point(6, 21);
            this.cbPerturb.Name = "cbPerturb";
            this.cbPerturb.Size = new System.Drawing.Size(181, 21);
            this.cbPerturb.TabIndex = 4;
            this.cbPerturb.Text = "Cliquez pour sélectionner";
            this.cbPerturb.SelectedIndexChanged += new System.EventHandler(this.cbPerturb_SelectedIndexChanged);
            // 
            // Run_Test
            // 
            this.Run_Test.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Run_Test.Location = new System.Drawing.Point(107, 225);
            this.Run_Test.Name = "Run_Test";
            this.Run_Test.Size = new System.Drawing.Size(117, 24);
            this.Run_Test.TabIndex = 9;
            this.Run_Test.Text = "Tester";
            this.Run_Test.UseVisualStyleBackColor = true;
            this.Run_Test.Click += new System.EventHandler(this.Run_Test_Click);
            // 
            // SplitSource
            // 
            this.SplitSource.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.SplitSource.IsSplitterFixed = true;
            this.SplitSource.Location = new System.Drawing.Point(13, 27);
            this.SplitSource.Name = "SplitSource";
            this.SplitSource.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitSource.Panel1
            // 
            this.SplitSource.Panel1.Controls.Add(this.radioButton2);
            this.SplitSource.Panel1.Controls.Add(this.radioButton1);
            // 
            // SplitSource.Panel2
            // 
            this.SplitSource.Panel2.Controls.Add(this.btnParcour);
            this.SplitSource.Panel2.Controls.Add(this.textBox1);
            this.SplitSource.Size = new System.Drawing.Size(308, 82);
            this.SplitSource.SplitterDistance = 51;
            this.SplitSource.TabIndex = 4;
            this.SplitSource.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(3, 28);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(191, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Utiliser un texte pour tester un code";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(3, 5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(202, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Utiliser une image pour tester un code";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // btnParcour
            // 
            this.btnParcour.Location = new System.Drawing.Point(193, 3);
            this.btnParcour.Name = "btnParcour";
            this.btnParcour.Size = new System.Drawing.Size(110, 22);
            this.btnParcour.TabIndex = 2;
            this.btnParcour.Text = "Parcourir";
            this.btnParcour.UseVisualStyleBackColor = true;
            this.btnParcour.Click += new System.EventHandler(this.btnParcour_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(184, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            // 
            // OFD
            // 
            this.OFD.AddExtension = false;
            this.OFD.Filter = "Image Bitmap|*.bmp|Image Jpeg|*.jp*g|Image PNG|*.png|Image GIF|*.gif|Icon (*.ico)|" +
                "*.ico|Image TIFF|*.tif*|Image EMF|*.EMF|Image WMF|*.wmf|Tous les fichiers|*.*";
            this.OFD.RestoreDirectory = true;
            this.OFD.Title = "Ouvrir une image";
            // 
            // travail
            // 
            this.travail.WorkerReportsProgress = true;
            this.travail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.travail_DoWork);
            this.travail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.travail_RunWorkerCompleted);
            this.travail.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.travail_ProgressChanged);
            // 
            // avancement
            // 
            this.avancement.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.avancement.Controls.Add(this.label1);
            this.avancement.Controls.Add(this.progressBar1);
            this.avancement.Location = new System.Drawing.Point(35, 82);
            this.avancement.Name = "avancement";
            this.avancement.Size = new System.Drawing.Size(263, 92);
            this.avancement.TabIndex = 12;
            this.avancement.TabStop = false;
            this.avancement.Text = "Veuillez Patienter ...";
            this.avancement.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 34);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 19);
            this.progressBar1.MarqueeAnimationSpeed = 1;
            this.progressBar1.Maximum = 8;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(251, 22);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.AllowMerge = false;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(331, 24);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuStrip2
            // 
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip2.Location = new System.Drawing.Point(231, 9);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(100, 24);
            this.menuStrip2.TabIndex = 14;
            this.menuStrip2.Text = "menuStrip2";
            this.menuStrip2.Visible = false;
            // 
            // Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(331, 256);
            this.Controls.Add(this.avancement);
            this.Controls.Add(this.Run_Test);
            this.Controls.Add(this.MainContenair);
            this.Controls.Add(this.SplitSource);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.menuStrip2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip2;
            this.MaximumSize = new System.Drawing.Size(500, 500);
            this.MinimumSize = new System.Drawing.Size(6, 275);
            this.Name = "Main";
            this.Text = "Simulation";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.MainContenair.Panel1.ResumeLayout(false);
            this.MainContenair.Panel1.PerformLayout();
            this.MainContenair.Panel2.ResumeLayout(false);
            this.MainContenair.Panel2.PerformLayout();
            this.MainContenair.ResumeLayout(false);
            this.SplitSource.Panel1.ResumeLayout(false);
            this.SplitSource.Panel1.PerformLayout();
            this.SplitSource.Panel2.ResumeLayout(false);
            this.SplitSource.Panel2.PerformLayout();
            this.SplitSource.ResumeLayout(false);
            this.avancement.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

#pragma warning restore 1591

        //main construtor of this form
        /// <summary>
        /// Creates all the form layout and initilize all variables used
        /// </summary>
        public Main() {
            // dossier_plugins is declared below, but field initializers run before the constructor
            // body, so it is already set here. Directory.GetFiles throws if the plugins folder
            // does not exist.
            InitializeComponent();
            //get the list of error correcting generator plugins and put it in choice list
            string[] liste_dll = System.IO.Directory.GetFiles(dossier_plugins, "*_drarinix.dll");
            for (int i = 0; i <= liste_dll.GetUpperBound(0); i++) {
                // Strips the folder and the suffix to get the display name, so
                // "...\plugins\hamming_drarinix.dll" becomes "hamming". The selection handlers rebuild
                // the path from this name, so both places must use the same suffix.
                cbCodes.Items.Add(System.IO.Path.GetFileName(liste_dll[i]).Replace("_drarinix.dll", ""));
            }
            //get the list of errors generator plugins and put it in choice list
            liste_dll = System.IO.Directory.GetFiles(dossier_plugins, "*_ge.dll");
            for (int i = 0; i <= liste_dll.GetUpperBound(0); i++) {
                cbPerturb.Items.Add(System.IO.Path.GetFileName(liste_dll[i]).Replace("_ge.dll", ""));
            }
        }

        //the default directory for plugin selection
        private string dossier_plugins = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "plugins");

        //store the worked data
        private System.Collections.Hashtable informations = new System.Collections.Hashtable();

        //function that occurs when the form is loaded
        private void Main_Load(object sender, System.EventArgs e) {
            //get the actual config number
            num_config = ((MDIForm)this.MdiParent).nb_test;
        }

        //when the code that have to be tested is changed
        private void cbCodes_SelectedIndexChanged(object sender, System.EventArgs e) {
            //if another code is still set release it from memory
            if (codecr != null) {
                // Unloading before creating the new loader keeps one code plugin and one settings
                // menu in this slot.
                codecr.UnLoad();
                codecr = null;
            }
            //creates a new assembly loader and display his settings menu into the specified panel
            codecr = new AssemblyLoader(menuStrip1, MainContenair.Panel1);
            //try to load the plugin, if it fails...
            if (!codecr.Load(System.IO.Path.Combine(dossier_plugins, cbCodes.SelectedItem.ToString() + "_drarinix.dll"), cbCodes.Top, cbCodes.Left + cbCodes.Width) && codecr.GetErrorMessage() != null) {
                //throws a error message and release memory allocated
                System.Windows.Forms.MessageBox.Show(codecr.GetErrorMessage(), "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // codecr is cleared only when Load fails and reports a message. The previous
                // loader was already unloaded above, so a failed pick leaves no code plugin, and
                // Run_Test then reports it.
                codecr = null;
            }
        }

        /// <summary>
        /// Same steps as cbCodes_SelectedIndexChanged, for the error generator, whose settings go
        /// into Panel2.
        /// </summary>
        private void cbPerturb_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (gepert != null) {
                gepert.UnLoad();
                gepert = null;
            }//same
            gepert = new AssemblyLoader(menuStrip1, MainContenair.Panel2);
            if (!gepert.Load(System.IO.Path.Combine(dossier_plugins, cbPerturb.SelectedItem.ToString() + "_ge.dll"), cbPerturb.Top, cbPerturb.Left + cbPerturb.Width) && gepert.GetErrorMessage() != null) {
                System.Windows.Forms.MessageBox.Show(gepert.GetErrorMessage(), "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                gepert = null;
            }
        }

        //function which permits which change filesearch panel layout filters when the test method is changed
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
            // CheckedChanged fires on both check and uncheck, so this one handler covers both
            // radio buttons. FileName is cleared so the dialog does not offer a name picked under
            // the other filter.
            if (!radioButton1.Checked) {
                OFD.Filter = "Fichier texte|*.txt|Tous les fichiers|*.*";
                OFD.Title = "Ouvrir un fichier texte";
                OFD.FileName = "";
            }
            else {
                OFD.Filter = "Image Bitmap|*.bmp|Image Jpeg|*.jp*g|Image PNG|*.png|Image GIF|*.gif|Icon (*.ico)|*.ico" +
                    "|Image TIFF|*.tif*|Image EMF|*.EMF|Image WMF|*.wmf|Tous les fichiers|*.*";
                OFD.Title = "Ouvrir une image";
                OFD.FileName = "";
            }
        }

        private void btnParcour_Click(object sender, System.EventArgs e) {
            //when clicked, show the file search and get the selected path, or if none selected do nothing
            if (OFD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                textBox1.Text = OFD.FileName;
            }
        }

        //function which occurs when the user requests to launch a test
        private void Run_Test_Click(object sender, System.EventArgs e) {
            //initialize some variable
            string errorMessage = "";
            // Every key below is stored with Add, which throws on a key that already exists, so
            // the table must be emptied before each run.
            informations.Clear();

            //put in hashtable the selected test type
            if (radioButton1.Checked) {
                informations.Add("Type", "image");
            }
            else {
                informations.Add("Type", "texte");
            }

            //check for various troubles that occurs when the file and plugins are selected to avoid strange behaviors
            //or system crash / other bad things
            //if there is a error, a concatenation of all encountered is made
            if (System.IO.File.Exists(textBox1.Text)) {
                //get the file information and store extension for further use
                System.IO.FileInfo fich_temp = new System.IO.FileInfo(textBox1.Text);
                // The extension is lowered so the checks below match any letter case.
                informations.Add("Source_extension", fich_temp.Extension.ToLower());

                //check against the max size allowed, if exceed, add a concatenate one message tp errorMessage
                if (fich_temp.Length > max_file_size && (string)informations["Type"] == "texte") {
                    // The size limit applies here to text and, below, to .bmp sources. Other image
                    // formats are converted and then shrunk instead.
                    errorMessage += "\t- Votre fichier \"" + textBox1.Text + "\" ne peut pas être traiter; sa taille est supérieure à " + "26" + " Mo !\r\n";
                }

                //check if fils is a image, check agisnst the extension lists
                if ((string)informations["Type"] == "image" && (string)informations["Source_extension"] != ".jpg" && (string)informations["Source_extension"] != ".jpeg" && (string)informations["Source_extension"] != ".bmp" && (string)informations["Source_extension"] != ".png" && (string)informations["Source_extension"] != ".gif" && (string)informations["Source_extension"] != ".ico" && (string)informations["Source_extension"] != ".tif" && (string)informations["Source_extension"] != ".tiff" && (string)informations["Source_extension"] != ".emf" && (string)informations["Source_extension"] != ".wmf") {
                    errorMessage += "\t- Votre fichier \"" + textBox1.Text + "\" n'est pas dans un format image valide !\r\n";
                }

                //same as "if (fich_temp.Length > max_file_size && (string)informations["Type"] == "texte")"
                if (fich_temp.Length > max_file_size && (string)informations["Source_extension"] == ".bmp") {
                    errorMessage += "\t- Votre fichier \"" + textBox1.Text + "\" ne peut pas être traiter; sa taille est supérieure à " + "26" + " Mo !\r\n";
                }

                //check if the codecr and gepert objects are non empty or null
                if (codecr == null) {
                    errorMessage += "\t- Vous n'avez pas sélectionner de code correcteur !\r\n";
                }
                if (gepert == null) {
                    errorMessage += "\t- Vous n'avez pas sélectionner de code génerateur d'erreurs !\r\n";
                }
            }
            else {
                //if not existing, add a message to say this
                errorMessage += "\t- Vous n'avez pas sélectionner de fichier source !\r\n";
            }

            //if there is no error, disable the part of the form were the user setup the test
            //and launch the test, else, display a box containing the error message
            if (errorMessage == "") {
                // Disabling the setup controls keeps the file, the type and the plugins fixed
                // while the worker runs. Disabling Run_Test prevents a second RunWorkerAsync on a
                // busy worker, which would throw.
                avancement.Visible = true;
                SplitSource.Enabled = false;
                MainContenair.Enabled = false;
                Run_Test.Enabled = false;
                //create a hashtable entry to store the working directory
                informations.Add("Working_directory", System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "DRARINIX Team", "DRARINIX Testeur", "Test " + num_config.ToString() + num_test.ToString()));
                //creates the directories found across the string to the directory name (it also creates all created as needed)
                System.IO.Directory.CreateDirectory((string)informations["Working_directory"]);
                //activates note taking
                fenetre_rapport = new Rapport(informations["Type"].ToString());
                fenetre_rapport.MdiParent = this.MdiParent;
                fenetre_rapport.tabControl1.Enabled = false;
                //copy the source file into the working directory

                if (informations["Type"].ToString() == "texte") {
                    informations.Add("Source_adresse_fichier", System.IO.Path.Combine((string)informations["Working_directory"], new System.IO.FileInfo(textBox1.Text).Name));
                    informations.Add("Source_nom_fichier", new System.IO.FileInfo(textBox1.Text).Name);
                    // Copying the file means the test reads only from the working directory, next
                    // to its outputs.
                    System.IO.File.Copy(textBox1.Text, (string)informations["Source_adresse_fichier"], true);
                    //loads the source file into the log window
                    fenetre_rapport.richTextBox1.LoadFile((string)informations["Source_adresse_fichier"], System.Windows.Forms.RichTextBoxStreamType.PlainText);
                }
                else {
                    informations.Add("Source_nom_fichier", new System.IO.FileInfo(textBox1.Text).Name);
                    // Images are always tested as source.bmp whatever the input format, so DoWork
                    // always reads a BMP file.
                    informations.Add("Source_adresse_fichier", System.IO.Path.Combine((string)informations["Working_directory"], "source.bmp"));
                    //converts the source image to bmp
                    if (new System.IO.FileInfo(textBox1.Text).Extension != ".bmp") {
                        //get the image
                        System.Drawing.Image Picture1 = System.Drawing.Image.FromFile(textBox1.Text);
                        //create a blank bitmap with the same width / height / bit per pixels (24 for a palette image)
                        System.Drawing.Image Picture = new System.Drawing.Bitmap(Picture1.Width, Picture1.Height, format_dessin(Picture1));
                        //a drawing tool
                        System.Drawing.Graphics Graphic = System.Drawing.Graphics.FromImage(Picture);
                        //define the interportalisation
                        Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        //define a area in which to draw
                        System.Drawing.Rectangle Drect = new System.Drawing.Rectangle(0, 0, Picture1.Width, Picture1.Height);
                        //draw on the first image
                        Graphic.DrawImage(Picture1, Drect);
                        //save it
                        Picture.Save((string)informations["Source_adresse_fichier"], System.Drawing.Imaging.ImageFormat.Bmp);
                        //release memory
                        Graphic.Dispose();
                        Picture1.Dispose();
                        Picture.Dispose();

                        //split the size until it is smaller that max allowed size
                        while (new System.IO.FileInfo((string)informations["Source_adresse_fichier"]).Length > max_file_size) {
                            //same as above, but the with and height of the output image are decreased to get a smallest output size
                            System.Drawing.Image PictureGrande = System.Drawing.Image.FromFile((string)informations["Source_adresse_fichier"]);
                            // Each pass scales both sides to 75 %, which keeps about 56 % of the
                            // pixels. Example: 12000 x 10000 becomes 9000 x 7500, then 6750 x
                            // 5625. The loop stops as soon as the saved file is at or under
                            // max_file_size.
                            int hauteur = (PictureGrande.Height * 75) / 100;
                            int largeur = (PictureGrande.Width * 75) / 100;
                            //create a new image but with a new width and height, reduced by 25 %
                            System.Drawing.Image PictureReduite = new System.Drawing.Bitmap(largeur, hauteur, PictureGrande.PixelFormat);
                            System.Drawing.Graphics GraphicReduit = System.Drawing.Graphics.FromImage(PictureReduite);
                            GraphicReduit.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            GraphicReduit.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            GraphicReduit.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            System.Drawing.Rectangle DrectReduit = new System.Drawing.Rectangle(0, 0, largeur, hauteur);
                            GraphicReduit.DrawImage(PictureGrande, DrectReduit);
                            // Image.FromFile keeps its file locked until disposed, so this image
                            // must be disposed before saving over the same path.
                            GraphicReduit.Dispose();
                            PictureGrande.Dispose();
                            PictureReduite.Save((string)informations["Source_adresse_fichier"], System.Drawing.Imaging.ImageFormat.Bmp);
                            PictureReduite.Dispose();
                        }
                    }
                    else { //copy the file into the working directory if it is already a bmp
                        // With overwrite set to true, CopyTo replaces any source.bmp already in
                        // the folder.
                        new System.IO.FileInfo(textBox1.Text).CopyTo((string)informations["Source_adresse_fichier"], true);
                    }
                    //loads the picture into the log windows
                    fenetre_rapport.pictureBox6.Load((string)informations["Source_adresse_fichier"]);
                }

                //get the file size in bytes and store it in the hashtable
                int taille = (int)new System.IO.FileInfo((string)informations["Source_adresse_fichier"]).Length;
                // Every path above leaves the working copy at or below max_file_size bytes: larger
                // text and .bmp files are rejected, and converted images are shrunk by the loop.
                // So taille * 8 is at most 1,800,000,000, which still fits in an int.
                informations.Add("Source_taille", taille);
                informations.Add("Source_taille_bit", taille * 8);

                //stores the configuration of the code generator applied
                informations.Add("Correcteur", cbCodes.SelectedItem.ToString());
                informations.Add("Générateur_erreur", cbPerturb.SelectedItem.ToString());

                //show the log window
                fenetre_rapport.Show();
                // Keeps this form above the report window just shown. num_test is raised only
                // after its value has gone into the working directory name, so the first run of a
                // configuration uses 0. Example: config 2, run 0 gives "Test 20".
                this.BringToFront();

                //updates the test number
                num_test++;
                //launches background worker
                travail.RunWorkerAsync();
            }
            else {
                //throws a error message
                System.Windows.Forms.MessageBox.Show("Les ou l'erreur suivante empêche l'execution du test : \r\n\r\n" + errorMessage, "Erreur de configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The pixel format of a copy to draw on. A drawing surface cannot be made on an indexed
        /// (palette) image, such as a GIF or an 8-bit BMP, so such a copy is made in 24 bits.
        /// </summary>
        private static System.Drawing.Imaging.PixelFormat format_dessin(System.Drawing.Image image) {
            return (image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? System.Drawing.Imaging.PixelFormat.Format24bppRgb : image.PixelFormat;
        }

        /// <summary>
        /// Packs a one-bit-per-byte array back into bytes, most significant bit first, after
        /// writing the header unchanged. Each entry must be 0 or 1, and datas.Length must be a
        /// multiple of 8 because each pass reads eight entries starting at i. Example: entries
        /// 1,0,1,0,0,0,0,1 give 0xA1 (161).
        /// </summary>
        private void write_picture(System.IO.FileInfo filename, byte[] datas, byte[] header) {
            //create a writer binary orientated
            System.IO.BinaryWriter image = new System.IO.BinaryWriter(filename.Create());
            image.Write(header);
            for (int i = 0; i < datas.Length; i = i + 8) {
                byte octet = 0;
                for (sbyte j = 0; j <= 7; j++) {
                    octet += (byte)(datas[i + j] << (7 - j));
                }
                image.Write(octet);
            }
            image.Close();
        }
        /// <summary>
        /// Same packing as write_picture but with no header, for text results. Example: entries
        /// 0,1,0,0,0,0,0,1 give the byte 0x41.
        /// </summary>
        private void write_txt(System.IO.FileInfo filename, byte[] datas) {
            //same as above
            System.IO.BinaryWriter txt = new System.IO.BinaryWriter(filename.Create());
            for (int i = 0; i < datas.Length; i = i + 8) {
                int octet = 0;
                for (byte j = 0; j <= 7; j++) {
                    octet = octet + (datas[i + j] << (7 - j));
                }
                txt.Write((byte)octet);
            }
            txt.Close();
        }

        //function which occurs when the background worker do a asynchron work
        private void travail_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            //initialize some varible
            byte[] bit_source = new byte[(int)informations["Source_taille_bit"]];
            byte[] image_header = new byte[54];
            int[] nb_bit = new int[2];
            int etape;
            int debut;
            System.Diagnostics.Stopwatch temps_exec = new System.Diagnostics.Stopwatch();
            System.IO.BinaryReader source;

            //save the picture header if picture
            source = new System.IO.BinaryReader(System.IO.File.Open((string)informations["Source_adresse_fichier"], System.IO.FileMode.Open));
            // The worker reads radioButton1 directly. The value cannot change during a run because
            // its panel is disabled in Run_Test_Click.
            if (radioButton1.Checked) {
                image_header = source.ReadBytes(54);
                // For images, the first 54 bytes of source.bmp are kept apart in image_header and
                // written back unchanged ahead of each decoded output, so the plugins only see the
                // bytes after them. Only (Source_taille - debut) * 8 entries of bit_source get
                // filled, so for an image the last 54 * 8 = 432 entries keep their default 0 and
                // go to the coder with the rest.
                debut = 54;
            }
            else {
                debut = 0;
            }

            etape = 0;
            // Progress steps run from 0 to 7 in this method, one per stage. RunWorkerCompleted
            // adds the last step, so the bar reaches its Maximum of 8.
            travail.ReportProgress(etape);

            //for all the bytes of the file which are not in the header
            for (int i = 0; i < ((int)informations["Source_taille"] - debut); i++) {
                //get the next byte
                byte temp = source.ReadByte();
                //for all the bit of a byte
                for (sbyte j = 7; j >= 0; j--) {
                    //write all this bit in array, and add to a counter the number of 1 and 0
                    if ((temp & (1 << j)) > 0) {
                        // Bit j of byte i lands at index i * 8 + (7 - j), so the stream is most
                        // significant bit first, the same order write_picture and write_txt pack
                        // back. Example: byte 0x80 read at i = 2 sets index 16 to 1 and indexes 17
                        // to 23 to 0.
                        bit_source[i * 8 + (7 - j)] = 1;
                        nb_bit[1]++;
                    }
                    else {
                        bit_source[i * 8 + (7 - j)] = 0;
                        nb_bit[0]++;
                    }
                }
            }
            //close the stream
            source.Close();
            //puts the number of ones and zeros into a hashtable
            informations.Add("Source_bit_0", nb_bit[0]);
            informations.Add("Source_bit_1", nb_bit[1]);

            //updates the progress bar
            etape++;
            travail.ReportProgress(etape);

            //get the memory usage before the encoding and also the processor time
            informations.Add("Code_memoire_before", System.Diagnostics.Process.GetCurrentProcess().WorkingSet64);
            informations.Add("Code_processeur_before", System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime);

            //start the watch
            temps_exec.Start();
            //call the encode function of the coader plugin
            byte[] code = codecr.Code(bit_source);
            //stops the watch
            temps_exec.Stop();
            // Each large array is dropped as soon as later steps no longer need it, so the
            // encoded, perturbed and decoded buffers are not all held at once.
            bit_source = null;

            //get the ellapsed milleseconds
            long temps = temps_exec.ElapsedMilliseconds;

            //get the memory usage after the encoding and also the processor time
            informations.Add("Code_temps_exec", temps);
            informations.Add("Code_processeur_after", System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime);
            informations.Add("Code_memoire_after", System.Environment.WorkingSet);
            informations.Add("Code_taille_bit", code.Length);
            // The coder output holds one entry per bit, so every eight entries make one byte.
            informations.Add("Code_taille", code.Length / 8);

            //updates progress bar
            etape++;
            travail.ReportProgress(etape);
            //add noise / errors to input signal
            byte[] erreur_genere = gepert.Code(code);
            code = null;

            //updates progressbar
            etape++;
            travail.ReportProgress(etape);
            //decode the perturbated signal
            byte[] erreur_decode = codecr.Decode(erreur_genere);
            //updates progressbar
            etape++;
            travail.ReportProgress(etape);
            //writes the perturbated signal to file
            if (!radioButton1.Checked) {
                informations.Add("Erreur_adresse_fichier", System.IO.Path.Combine(informations["Working_directory"].ToString(), "texte_errone.txt"));
                write_txt(new System.IO.FileInfo((string)informations["Erreur_adresse_fichier"]), erreur_decode);
            }
            else {
                informations.Add("Erreur_adresse_fichier", System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_erronee.bmp"));
                write_picture(new System.IO.FileInfo((string)informations["Erreur_adresse_fichier"]), erreur_decode, image_header);
            }
            erreur_decode = null;

            //updates progressbar
            etape++;
            travail.ReportProgress(etape);
            //get the memory usage before the corrector code call and also the processor time
            informations.Add("Corrige_memoire_before", System.Diagnostics.Process.GetCurrentProcess().WorkingSet64);
            informations.Add("Corrige_processeur_before", System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime);
            // Without Reset, the correction time would also include the encoding time measured
            // above.
            temps_exec.Reset();

            //start the watch
            temps_exec.Start();
            //call the correction of the perturbated signal
            byte[] signal_corrige = codecr.Corrige(erreur_genere);
            //stop the watch
            temps_exec.Stop();
            erreur_genere = null;
            temps = temps_exec.ElapsedMilliseconds;

            //get the memory usage after the correction and also the processor time
            informations.Add("Corrige_temps_exec", temps);
            informations.Add("Corrige_memoire_after", System.Diagnostics.Process.GetCurrentProcess().WorkingSet64);
            informations.Add("Corrige_processeur_after", System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime);

            //updates progressbar
            etape++;
            travail.ReportProgress(etape);
            //writes the corrected bitstream to file
            if (!radioButton1.Checked) {
                informations.Add("Correction_adresse_fichier", System.IO.Path.Combine(informations["Working_directory"].ToString(), "texte_apres_correction.txt"));
                write_txt(new System.IO.FileInfo((string)informations["Correction_adresse_fichier"]), signal_corrige);
            }
            else {
                informations.Add("Correction_adresse_fichier", System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_apres_correction.bmp"));
                write_picture(new System.IO.FileInfo((string)informations["Correction_adresse_fichier"]), signal_corrige, image_header);
            }
            signal_corrige = null;
            //updates progressbar
            etape++;
            travail.ReportProgress(etape);
        }

        //function which occurs when the background worker has fisinhed his job
        private void travail_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // A step that threw in DoWork left the output files unwritten: the form is given back,
            // the unfinished report window closed and the error shown.
            if (e.Error != null) {
                SplitSource.Enabled = true;
                MainContenair.Enabled = true;
                Run_Test.Enabled = true;
                avancement.Visible = false;
                fenetre_rapport.Close();
                fenetre_rapport = null;
                System.Windows.Forms.MessageBox.Show(e.Error.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            //create binary streams in which are store the different outputs of the process
            System.IO.BinaryReader source = new System.IO.BinaryReader(System.IO.File.Open((string)informations["Source_adresse_fichier"], System.IO.FileMode.Open));
            // The source, erroneous and corrected files are compared byte by byte over
            // Source_taille bytes. Both outputs must be at least that long, or ReadByte throws at
            // the end of the stream. For images, all three files start with the same header, which
            // adds no differences.
            System.IO.BinaryReader erreur = new System.IO.BinaryReader(System.IO.File.Open((string)informations["Erreur_adresse_fichier"], System.IO.FileMode.Open));
            System.IO.BinaryReader correction = new System.IO.BinaryReader(System.IO.File.Open((string)informations["Correction_adresse_fichier"], System.IO.FileMode.Open));

            //initialize some variable
            int nb_erreur = 0;
            int non_cor = 0;
            string contenu = "";

            //for all bytes of a stream
            for (int i = 0; i < (int)informations["Source_taille"]; i++) {
                //get one bit of each bytes
                byte octet_source = source.ReadByte();
                byte octet_erreur = erreur.ReadByte();
                byte octet_correction = correction.ReadByte();
                //for all bit
                for (sbyte j = 7; j >= 0; j--) {
                    //count all modified bit and all bit modified but not corrected and puts the result in a hashtable
                    if ((octet_source & (1 << j)) != (octet_erreur & (1 << j))) {
                        // nb_erreur compares the source with the output decoded without
                        // correction, while non_cor compares it with the corrected output.
                        nb_erreur++;
                    }
                    if ((octet_source & (1 << j)) != (octet_correction & (1 << j))) {
                        non_cor++;
                    }
                }
            }
            //close all the streams
            source.Close();
            erreur.Close();
            correction.Close();
            informations.Add("nb_erreur_genere", nb_erreur);
            informations.Add("nb_non_corrige", non_cor);

            //updates the progressbar
            progressBar1.Value++;

            //put the log report into the log windows controls
            fenetre_rapport.label1.Text = "Nom du fichier source : " + informations["Source_nom_fichier"].ToString();
            fenetre_rapport.label2.Text = "Adresse du fichier source : " + informations["Source_adresse_fichier"].ToString();
            // Integer division: 1,048,576 bytes shows as 1024 Ko, and anything under 1024 bytes
            // shows as 0.
            informations["Source_taille_k"] = (int.Parse(informations["Source_taille"].ToString()) / 1024).ToString();
            informations["Source_taille_bit_k"] = (int.Parse(informations["Source_taille_bit"].ToString()) / 1024).ToString();
            fenetre_rapport.label3.Text = "Taille en octets : " + informations["Source_taille"].ToString() + " (" + informations["Source_taille_k"].ToString() + " Ko)";
            fenetre_rapport.label4.Text = "Taille en bits : " + informations["Source_taille_bit"].ToString() + " (" + informations["Source_taille_bit_k"].ToString() + " Kb)";
            fenetre_rapport.label6.Text = "Adesse du fichier erroné : " + informations["Erreur_adresse_fichier"].ToString();
            fenetre_rapport.label7.Text = "Adresse du fichier corrigé : " + informations["Correction_adresse_fichier"].ToString();
            fenetre_rapport.label8.Text = "Dossier de travail : " + informations["Working_directory"].ToString();
            fenetre_rapport.label9.Text = "Type de fichier : " + informations["Type"].ToString();
            fenetre_rapport.label11.Text = "Génération d'erreur avec : " + informations["Générateur_erreur"].ToString();
            fenetre_rapport.label12.Text = "Algorythme correcteur : " + informations["Correcteur"].ToString();
            //puts the plugins configurations into the log window
            foreach (System.Collections.DictionaryEntry i in gepert.parametre) {
                fenetre_rapport.textBox2.Text += "\t" + i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            foreach (System.Collections.DictionaryEntry i in codecr.parametre) {
                fenetre_rapport.textBox3.Text += "\t" + i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            // Milliseconds are split into seconds and the remainder. Example: 2345 gives "2s
            // 345ms".
            informations["Code_temps_f"] = (int.Parse(informations["Code_temps_exec"].ToString()) / 1000).ToString() + "s " + (int.Parse(informations["Code_temps_exec"].ToString()) % 1000).ToString() + "ms";
            fenetre_rapport.label15.Text = "Temps de codage : " + informations["Code_temps_f"].ToString();
            // The difference in bytes is shown as whole megabytes plus the remaining kilobytes.
            // Example: 3,500,000 gives "3Mo 345Ko". Abs makes a shrinking working set show as a
            // positive figure.
            long temp2 = System.Math.Abs(long.Parse(informations["Code_memoire_after"].ToString()) - long.Parse(informations["Code_memoire_before"].ToString()));
            informations["Code_memoire"] = (temp2 / 1048576).ToString() + "Mo " + (((temp2 / 1024) % 1024).ToString()) + "Ko";
            fenetre_rapport.label16.Text = "Utilisation mémoire : " + informations["Code_memoire"].ToString();
            informations["Corrige_temps_f"] = (int.Parse(informations["Corrige_temps_exec"].ToString()) / 1000).ToString() + "s " + (int.Parse(informations["Corrige_temps_exec"].ToString()) % 1000).ToString() + "ms";
            fenetre_rapport.label19.Text = "Temps de correction : " + informations["Corrige_temps_f"].ToString();
            temp2 = System.Math.Abs(long.Parse(informations["Corrige_memoire_after"].ToString()) - long.Parse(informations["Corrige_memoire_before"].ToString()));
            informations["Corrige_memoire"] = (temp2 / 1048576).ToString() + "Mo " + (((temp2 / 1024) % 1024).ToString()) + "Ko";
            fenetre_rapport.label20.Text = "Utilisation mémoire : " + informations["Corrige_memoire"].ToString();
            informations["Code_taille_k"] = (int.Parse(informations["Code_taille"].ToString()) / 1024).ToString();
            informations["Code_taille_bit_k"] = (int.Parse(informations["Code_taille_bit"].ToString()) / 1024).ToString();
            fenetre_rapport.label23.Text = "En octets : " + informations["Code_taille"].ToString() + " (" + informations["Code_taille_k"].ToString() + "Ko)";
            fenetre_rapport.label24.Text = "En bits : " + informations["Code_taille_bit"].ToString() + " (" + informations["Code_taille_bit_k"].ToString() + "Kb)";
            // Share of injected errors that were corrected. Example: 200 errors with 50 left gives
            // 75. With no injected errors this is a float 0/0, which yields NaN instead of
            // throwing.
            informations["Pourcen_erreur_correct"] = ((float.Parse(informations["nb_erreur_genere"].ToString()) - float.Parse(informations["nb_non_corrige"].ToString())) * 100) / float.Parse(informations["nb_erreur_genere"].ToString());
            // Share of source bits that match the source after correction. Example: 8000 bits
            // with 40 still wrong gives 99.5. The next line measures the same share before
            // correction.
            informations["Pourcen_inte_final"] = ((float.Parse(informations["Source_taille_bit"].ToString()) - float.Parse(informations["nb_non_corrige"].ToString())) * 100) / float.Parse(informations["Source_taille_bit"].ToString());
            informations["Pourcen_inte_errone"] = ((float.Parse(informations["Source_taille_bit"].ToString()) - float.Parse(informations["nb_erreur_genere"].ToString())) * 100) / float.Parse(informations["Source_taille_bit"].ToString());
            fenetre_rapport.label26.Text = "% d'erreurs corrigées : " + informations["Pourcen_erreur_correct"].ToString();
            fenetre_rapport.label27.Text = "% d'intégrité du message d'origine par rapport au message final : " + informations["Pourcen_inte_final"].ToString() +
                " - % d'intégrité du message d'origine par rapport au message erroné : " + informations["Pourcen_inte_errone"].ToString();

            //put informations and gepert and codecr (plugins) configurations
            foreach (System.Collections.DictionaryEntry i in informations) {
                contenu += i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            contenu += "Configuration code générateur : \r\n";
            foreach (System.Collections.DictionaryEntry i in gepert.parametre) {
                contenu += "\t" + i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            contenu += "Configuration code correcteur : \r\n";
            foreach (System.Collections.DictionaryEntry i in codecr.parametre) {
                contenu += "\t" + i.Key.ToString() + " : " + i.Value.ToString() + "\r\n";
            }
            fenetre_rapport.textBox1.Text = contenu;

            //re-active the form to configurate test
            SplitSource.Enabled = true;
            MainContenair.Enabled = true;
            Run_Test.Enabled = true;
            avancement.Visible = false;

            //now log window side console has the same configuration as the host's side
            fenetre_rapport.rapport_info = (System.Collections.Hashtable)informations.Clone();
            fenetre_rapport.tabControl1.Enabled = true;
            //throws on top the log window.
            fenetre_rapport.BringToFront();
            // ProgressChanged writes into fenetre_rapport up to step 7, so the reference may only
            // be dropped here, after the last report. The next run creates a new window.
            fenetre_rapport = null;
        }

        //function which occurs when the background worker update his current state
        private void travail_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
            progressBar1.Value = e.ProgressPercentage;
            //permet de connaitre l'état du "thread" asyncrone et actualiser le statut
            switch (e.ProgressPercentage) {
                case 0:
                    //updated the text of the progressbar
                    label1.Text = "Lit le fichier";
                    break;
                case 1:
                    label1.Text = "Encode les données";
                    break;
                case 2:
                    label1.Text = "Applique des erreurs";
                    break;
                case 3:
                    label1.Text = "Decode les données";
                    break;
                case 4:
                    label1.Text = "Enregistre le fichier avec erreurs";
                    break;
                // Step 5 is reported only after the erroneous file has been written and closed in
                // DoWork, so it can be opened here.
                case 5:
                    label1.Text = "Corrige les données";
                    //load the files created during the test
                    if (!radioButton1.Checked) { //loads the text
                        fenetre_rapport.richTextBox2.LoadFile((string)informations["Erreur_adresse_fichier"], System.Windows.Forms.RichTextBoxStreamType.PlainText);
                    }
                    else { //loads the picture, check before if the picture is wider than 200px
                        fenetre_rapport.pictureBox5.Load((string)informations["Erreur_adresse_fichier"]);
                        System.Drawing.Image Picture1 = System.Drawing.Image.FromFile((string)informations["Erreur_adresse_fichier"]);
                        if (Picture1.Width > 200) {
                            // The thumbnail is 200 pixels wide and keeps the aspect ratio.
                            // Example: 800 x 600 gives 200 x 150, with the height truncated by
                            // integer division.
                            int hauteur = (Picture1.Height * 200) / Picture1.Width;
                            System.Drawing.Image Picture = new System.Drawing.Bitmap(200, hauteur, format_dessin(Picture1));
                            System.Drawing.Graphics Graphic = System.Drawing.Graphics.FromImage(Picture);
                            Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            System.Drawing.Rectangle Drect = new System.Drawing.Rectangle(0, 0, 200, hauteur);
                            Graphic.DrawImage(Picture1, Drect);
                            Picture.Save(System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_erronee_miniature.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                            Graphic.Dispose();
                            Picture.Dispose();
                        }
                        else { //otherwise the thumbnail keeps the original size
                            System.Drawing.Image Picture = new System.Drawing.Bitmap(Picture1.Width, Picture1.Height, format_dessin(Picture1));
                            System.Drawing.Graphics Graphic = System.Drawing.Graphics.FromImage(Picture);
                            Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            System.Drawing.Rectangle Drect = new System.Drawing.Rectangle(0, 0, Picture1.Width, Picture1.Height);
                            Graphic.DrawImage(Picture1, Drect);
                            Picture.Save(System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_erronee_miniature.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                            Graphic.Dispose();
                            Picture.Dispose();
                        }
                        Picture1.Dispose();
                    }
                    break;
                case 6:
                    label1.Text = "Enregistre le fichier corrigé";
                    break;
                // Step 7 likewise follows the writing of the corrected file.
                case 7:
                    label1.Text = "Calcul de données statistiques";
                    //loads the files created during the test
                    if ((string)informations["Type"] == "texte") { //loads the text
                        fenetre_rapport.richTextBox3.LoadFile((string)informations["Correction_adresse_fichier"], System.Windows.Forms.RichTextBoxStreamType.PlainText);
                    }
                    else { //loads the picture, check before if the picture is wider than 200px
                        fenetre_rapport.pictureBox4.Load((string)informations["Correction_adresse_fichier"]);
                        System.Drawing.Image Picture1 = System.Drawing.Image.FromFile((string)informations["Correction_adresse_fichier"]);
                        if (Picture1.Width > 200) {
                            int hauteur = (Picture1.Height * 200) / Picture1.Width;
                            System.Drawing.Image Picture = new System.Drawing.Bitmap(200, hauteur, format_dessin(Picture1));
                            System.Drawing.Graphics Graphic = System.Drawing.Graphics.FromImage(Picture);
                            Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            System.Drawing.Rectangle Drect = new System.Drawing.Rectangle(0, 0, 200, hauteur);
                            Graphic.DrawImage(Picture1, Drect);
                            Picture.Save(System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_apres_correction_miniature.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                            Graphic.Dispose();
                            Picture.Dispose();
                        }
                        else { //otherwise the thumbnail keeps the original size
                            System.Drawing.Image Picture = new System.Drawing.Bitmap(Picture1.Width, Picture1.Height, format_dessin(Picture1));
                            System.Drawing.Graphics Graphic = System.Drawing.Graphics.FromImage(Picture);
                            Graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            Graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            Graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            System.Drawing.Rectangle Drect = new System.Drawing.Rectangle(0, 0, Picture1.Width, Picture1.Height);
                            Graphic.DrawImage(Picture1, Drect);
                            Picture.Save(System.IO.Path.Combine(informations["Working_directory"].ToString(), "image_apres_correction_miniature.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                            Graphic.Dispose();
                            Picture.Dispose();
                        }
                        Picture1.Dispose();
                    }
                    break;
                case 8:
                    label1.Text = "Traitement fini";
                    break;
            }
        }
        /// <summary>
        /// Releases the plugins still loaded when the window closes.
        /// </summary>
        private void Main_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            if (this.codecr != null) {
                this.codecr.UnLoad();
            }
            if (this.gepert != null) {
                this.gepert.UnLoad();
            }
        }
    }
}
