/*
 * Dialog that edits "Pourcentage" in the shared table through a track bar holding ten times the
 * percentage. It writes back on every scroll, with no cancel.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Pourcent
{
    public partial class param : Form
    {
        Hashtable parametres;

        public param(ref Hashtable table)
        {
            InitializeComponent();
            parametres = table;
            if (parametres.ContainsKey("Pourcentage"))
            {
                // The stored value must lie between 0 and 50, since the track bar range is 0 to
                // 500; for example 5f becomes 50.
                Pourcent.Value = (int)(((float)parametres["Pourcentage"]) * 10);
                text_percent.Text = parametres["Pourcentage"].ToString() + "%";
            }
        }

        private void Pourcent_Scroll(object sender, EventArgs e)
        {
            // Position 123 gives 12.3f, stored as float so later float casts succeed.
            parametres["Pourcentage"] = (float)Math.Round(((float)Pourcent.Value) / 10, 3);
            text_percent.Text = parametres["Pourcentage"].ToString() + "%";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
