/*
 * Places a "Propriétés" button on the host panel and seeds the shared parameter table with a 5
 * percent default. The button opens the param dialog on that same table, so edits made there reach
 * every holder of it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace Pourcent
{
    class panel : CommonTypes.IPanelAddOn
    {
        Hashtable parametres;
        public void Install(Panel form, int top, int left, ref Hashtable param)
        {
            //-----------
            // Bouton principal
            //-----------
            
            Button btn = new Button();
            btn.AutoSize = true;
            btn.Text = "Propriétés";
            btn.Location = new Point(left + 5, top);
            btn.Name = "btnPropertiCorrect";
            btn.Click += new System.EventHandler(this.btnProperties_Click);
            
            parametres = param;

            // Hashtable.Add throws if the key already exists, so a second Install on the same
            // table fails here. The value must be a float, because readers unbox it as float.
            parametres.Add("Pourcentage",5f);
            form.Controls.Add(btn);
        }

        public void UnInstall(Panel form)
        {
            form.Controls.RemoveByKey("btnPropertiCorrect");
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            param prm = new param(ref parametres);
            prm.ShowDialog();
            prm.Dispose();
        }
    }
}
