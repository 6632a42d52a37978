/*
 * Adds a "Perturbation par bruit blanc" entry to a host MenuStrip with two sub-items: one shows a
 * credits message box, the other opens an HTML help page. The help item prefers a local copy under
 * the application's startup folder and falls back to a web page. UnInstall removes the entry by
 * the Name set in Install, so the two must stay in step.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using System.Diagnostics; 

namespace Bruit_Blanc
{
    class menu:IMenuAddOn
    {
        public void Install(MenuStrip menu)
        {
            ToolStripMenuItem perturbItem = new ToolStripMenuItem();
            ToolStripMenuItem aboutItem = new ToolStripMenuItem();
            ToolStripMenuItem helpItem = new ToolStripMenuItem();
            perturbItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            aboutItem,
            helpItem});
            perturbItem.Size = new System.Drawing.Size(40, 20);
            perturbItem.Text = "Perturbation par bruit blanc";
            // This Name is the key UnInstall passes to RemoveByKey, so changing it here alone
            // leaves the entry in the menu after uninstall.
            perturbItem.Name = "mnuPerturb";
            
            aboutItem.Size = new System.Drawing.Size(152, 22);
            aboutItem.Text = "A propos";
            aboutItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            helpItem.Size = new System.Drawing.Size(152, 22);
            helpItem.Text = "Comment il marche?";
            helpItem.Click += new System.EventHandler(this.webSiteToolStripMenuItem_Click);
            menu.Items.Add(perturbItem);       
        }
        public void UnInstall(MenuStrip menu)
        {
            menu.Items.RemoveByKey("mnuPerturb");
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Sample Team - Sample School\r\nAlex MARTIN, Sam DUPUIS, Lou BERNARD, Max PETIT - ING1 GR4", "About", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The local help file is checked first, and Process.Start on its path opens it with
            // the default handler for .htm files.
            if (File.Exists(Application.StartupPath+@"\aide\bruit_blanc.htm"))
            {
                Process.Start(Application.StartupPath + @"\aide\bruit_blanc.htm");
            }
            else
            {
                // Only reached when the local help file is absent.
                Process.Start("http://help.example/bruit_blanc.html");
            }
        }
    }
}
