/*
 * Adds a disabled "Propriétés" button to a host panel at the given offset and keeps a reference to
 * the caller's parameter table. UnInstall removes the button by its name.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using CommonTypes;

class hamming84 : IPanelAddOn {
    private Hashtable parametres;

    public void Install(Panel form, int top, int left, ref Hashtable param) {
        Button btnProperti = new Button();
        btnProperti.AutoSize = true;
        btnProperti.Text = "Propriétés";
        btnProperti.Location = new System.Drawing.Point(left + 5, top);
        // This name is the key that UnInstall passes to RemoveByKey, so the two must stay the
        // same.
        btnProperti.Name = "btnPropertiCorrect";
        btnProperti.Enabled = false;
        btnProperti.Click += new System.EventHandler(btnProperties_Click);
        parametres = param;
        form.Controls.Add(btnProperti);
    }

    public void UnInstall(Panel form) {
        form.Controls.RemoveByKey("btnPropertiCorrect");
    }

    private void btnProperties_Click(object sender, System.EventArgs e) {
        MessageBox.Show("Pas de propriétés", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
