/*
 * A modal dialog edits the "Pourcentage" entry of the caller's Hashtable with a trackbar scaled by
 * ten, so 0–500 on the bar is 0–50 percent. Each Scroll writes straight into the shared table, so
 * Ok only closes.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Bruit_Blanc
{
    public partial class param : Form
    {
        #region VARIABLES

        private Hashtable ref_parametres;
        #endregion
        #region CONSTRUCTOR/METHODS
        //
        // Constructor
        //
        public param(ref Hashtable table)
        {
            InitializeComponent();           

            //
            // Share the Parameter to this applet
            //
            this.ref_parametres = table;
            if (ref_parametres.ContainsKey("Pourcentage"))
            {
                // The entry must hold a boxed float or the cast throws. For example, 5 becomes 50,
                // and a value that scales past 500 makes the Value setter throw.
                Pourcent.Value = (int)((float)ref_parametres["Pourcentage"] * 10);
                text_percent.Text = ref_parametres["Pourcentage"].ToString() + "%";
            }
        }
        #endregion

        #region EVENTS

        //
        // Events Zone
        //
        private void Pourcent_Scroll(object sender, EventArgs e)
        {
            // For example, bar value 37 becomes 3.7. The value is stored as a float so the
            // constructor's cast works on the next open.
            ref_parametres["Pourcentage"] = (float)Math.Round(((float)Pourcent.Value / 10),3);
            text_percent.Text = ref_parametres["Pourcentage"].ToString() + "%";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion


    }
}
