namespace ObraBex {
    /// <summary>
    /// Main window of the application: it opens the test windows and the saved reports as its children
    /// </summary>
    public class MDIForm : System.Windows.Forms.Form {
        /// <summary>
        /// Configuration number of the last test window opened, read by its Main_Load
        /// </summary>
        public int nb_test;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem nouveauTestToolStripMenuItem;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ouvrirToolStripMenuItem;
        /// <summary>
        /// Visual Studio provided field contenaing informations about this form layout
        /// </summary>
        private System.Windows.Forms.OpenFileDialog OFD;

        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.nouveauTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ouvrirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nouveauTestToolStripMenuItem,
            this.ouvrirToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // nouveauTestToolStripMenuItem
            // 
            this.nouveauTestToolStripMenuItem.Name = "nouveauTestToolStripMenuItem";
            this.nouveauTestToolStripMenuItem.Text = "Nouveau test";
            this.nouveauTestToolStripMenuItem.Click += new System.EventHandler(this.nouveauTestToolStripMenuItem_Click);
            // 
            // ouvrirToolStripMenuItem
            // 
            this.ouvrirToolStripMenuItem.Name = "ouvrirToolStripMenuItem";
            this.ouvrirToolStripMenuItem.Text = "Ouvrir *.ccerapport";
            this.ouvrirToolStripMenuItem.Click += new System.EventHandler(this.ouvrirToolStripMenuItem_Click);
            // 
            // OFD
            // 
            this.OFD.Filter = "Rapport de test|*.ccerapport";
            this.OFD.RestoreDirectory = true;
            this.OFD.Title = "Ouvrir un rapport";
            // 
            // MDIForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MDIForm";
            this.Text = "Testeur de codes correcteurs";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Creates the form layout
        /// </summary>
        public MDIForm() {
            InitializeComponent();
        }

        //opens a new test window, with the next configuration number
        private void nouveauTestToolStripMenuItem_Click(object sender, System.EventArgs e) {
            nb_test++;
            Main fenetre_test = new Main();
            fenetre_test.MdiParent = this;
            fenetre_test.Show();
        }

        //opens a saved report as a child window, as Program does for a path given on the command line
        private void ouvrirToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (OFD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                Rapport child = new Rapport(OFD.FileName, true);
                child.MdiParent = this;
                child.Text = "Rapport - " + OFD.FileName;
                child.Show();
            }
        }
    }
}
