/*
 * Adds a "Perturbation par %" menu to the host MenuStrip, with an about item and a help item, and
 * removes it again by name. Install and UnInstall share no field and agree only through the Name
 * given to the top-level item. The help item opens a local HTML page under the application's
 * startup folder when that file exists, and a remote help page otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Pourcent
{
    class menu : CommonTypes.IMenuAddOn
    {
        public void Install(MenuStrip menu)
        {
            //-----------
            // Menu principal
            //-----------
            System.Windows.Forms.ToolStripMenuItem menu_pourcentage = new ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menu_pourcentage_apropos = new ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem menu_pourcentage_aide = new ToolStripMenuItem();

            menu_pourcentage.DropDownItems.AddRange(new ToolStripItem[] { menu_pourcentage_apropos, menu_pourcentage_aide });

            menu_pourcentage.Size = new System.Drawing.Size(40, 20);
            menu_pourcentage.Text = "Perturbation par %";
            // UnInstall finds the menu by this Name through RemoveByKey, so the two strings must
            // stay identical or the menu is never removed.
            menu_pourcentage.Name = "mnuPerturb";
            
            //-----------
            // Sous menu
            //-----------
            menu_pourcentage_apropos.Size = new System.Drawing.Size(152, 22);
            menu_pourcentage_apropos.Text = "A Propos";
            menu_pourcentage_apropos.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            
            menu_pourcentage_aide.Size = new System.Drawing.Size(152, 22);
            menu_pourcentage_aide.Text = "Comment il marche?";
            menu_pourcentage_aide.Click += new System.EventHandler(this.webSiteToolStripMenuItem_Click);

            menu.Items.Add(menu_pourcentage);
        }

        public void UnInstall(MenuStrip menu)
        {
            // Does nothing when no item carries that Name, for instance if Install was never
            // called.
            menu.Items.RemoveByKey("mnuPerturb");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Example Team - Example School\r\nJean Exemple, Marie Exemple, Paul Exemple, Anne Exemple - Groupe 1",
            "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start hands the path to the shell, which opens it with the default handler
            // for .htm files.
            if (File.Exists(Application.StartupPath + "\\aide\\pourcentage.htm"))
                Process.Start(Application.StartupPath + "\\aide\\pourcentage.htm");
            else
                Process.Start("http://help.example/pourcent.html");
        }
    }
}
