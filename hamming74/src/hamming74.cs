/*
 * Adds a disabled "Propriétés" button to a host panel, keeps the parameter table it is given, and
 * removes the button again by its Name; clicking it only reports that there are no properties.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using CommonTypes;

class hamming74 : IPanelAddOn
{
    Hashtable parametres;

    public void Install(Panel form, int top, int left, ref Hashtable param)
    {
        Button m_btnCorrige = new Button();

        m_btnCorrige.AutoSize = true;
        m_btnCorrige.Text = "Propriétés";
        m_btnCorrige.Location = new System.Drawing.Point(left + 5, top);
        // UnInstall looks the button up by this Name, so the two strings must stay equal.
        m_btnCorrige.Name = "btnPropertiCorrect";
        m_btnCorrige.Enabled = false;
        m_btnCorrige.Click += new System.EventHandler(btnProperties_Click);
        // Stores the caller's Hashtable reference itself, not a copy.
        parametres = param;
        form.Controls.Add(m_btnCorrige);
    }

    public void UnInstall(Panel form)
    {
        form.Controls.RemoveByKey("btnPropertiCorrect");
    }


    private void btnProperties_Click(object sender, EventArgs e)
    {
        MessageBox.Show("Pas de propriétés", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);


    }



}
