/*
 * Puts a "Propriétés" button on the host panel at the given offset and keeps the host's parameter
 * table, seeding it with "Pourcentage" = 5. A click opens the param dialog on that same table, so
 * the dialog's edits reach the table's holder.
 */
using System;
using System.Windows.Forms;
using CommonTypes;
using System.Collections;
using System.Drawing;

namespace Bruit_Blanc
{
    class panel:IPanelAddOn
    {
        private Hashtable parametres; 
        public void Install(Panel form, int top, int left, ref System.Collections.Hashtable param)
        {
            Button btnProperties = new Button();
            btnProperties.AutoSize = true;
            btnProperties.Text = "Propriétés";
            btnProperties.Location = new Point(left + 5, top);
            btnProperties.Name = "btnPropertiCorrect";
            btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            this.parametres = param;
            // Hashtable.Add throws if the key already exists, so a second Install on the same
            // table fails here.
            this.parametres.Add("Pourcentage", (float)5);
           
            form.Controls.Add(btnProperties);
            
        }

        public void UnInstall(Panel form)
        {
            form.Controls.RemoveByKey("btnPropertiCorrect");
        }
        private void btnProperties_Click(object sender, EventArgs e)
        {
            param param_form = new param(ref parametres);
            param_form.ShowDialog();
            // ShowDialog blocks until the dialog closes, so Dispose runs only after editing ends.
            param_form.Dispose();
        }
    }
}
