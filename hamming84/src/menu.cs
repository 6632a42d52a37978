/*
 * Adds a "Hamming (8,4)" top-level menu with an about item and a help item; UnInstall removes it
 * by its name. The help item opens a local help page when it exists, and otherwise opens an online
 * page through the system's default handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CommonTypes;
using System.Diagnostics;

class menu : IMenuAddOn {

    public void Install(MenuStrip menu) {
        ToolStripMenuItem mnuadds = new ToolStripMenuItem();
        ToolStripMenuItem mnuAbout = new ToolStripMenuItem();
        ToolStripMenuItem mnuSite = new ToolStripMenuItem();
        mnuadds.DropDownItems.AddRange(new ToolStripItem[] { mnuAbout, mnuSite });
        mnuadds.Size = new System.Drawing.Size(40, 20);
        mnuadds.Text = "Hamming (8,4)";
        // UnInstall removes the menu through this key, so the two must match.
        mnuadds.Name = "mnuCorrect";
        mnuAbout.Size = new System.Drawing.Size(152, 22);
        mnuAbout.Text = "A Propos";
        mnuAbout.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
        mnuSite.Size = new System.Drawing.Size(152, 22);
        mnuSite.Text = "Comment il marche?";
        mnuSite.Click += new System.EventHandler(webSiteToolStripMenuItem_Click);
        menu.Items.Add(mnuadds);
    }

    public void UnInstall(MenuStrip menu) {
        menu.Items.RemoveByKey("mnuCorrect");
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
        MessageBox.Show("Example Team - School\r\nJean DUPONT, Marie MARTIN, Paul BERNARD, Claire PETIT - ING1 GR4", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void webSiteToolStripMenuItem_Click(object sender, EventArgs e) {
        // The local page is looked up in the aide folder under the application's startup
        // directory.
        if (File.Exists(Application.StartupPath + "\\aide\\hamming84.htm")) {
            Process.Start(Application.StartupPath + "\\aide\\hamming84.htm");
        } else {
            // This is the fallback used when no local help file is found.
            Process.Start("http://project.example/hamming_84.html");
        }
    }
}
