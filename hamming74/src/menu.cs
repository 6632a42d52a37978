/*
 * Adds a "Hamming (7,4)" entry with two sub-items to the host menu bar and removes it again by its
 * Name. One sub-item shows a credits box. The other opens help, preferring a PDF in an aide folder
 * next to the executable and opening a web page when that file is absent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;

using CommonTypes;

class menu : IMenuAddOn
{
    public void Install(MenuStrip menu)
    {
        ToolStripMenuItem m_corrige = new System.Windows.Forms.ToolStripMenuItem();
        ToolStripMenuItem m_apropos = new System.Windows.Forms.ToolStripMenuItem();
        ToolStripMenuItem m_aide = new System.Windows.Forms.ToolStripMenuItem();

        // The sub-items are attached before their text and handlers are set, which works because
        // the same item objects are configured afterwards.
        m_corrige.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_apropos,
            m_aide
        });
        m_corrige.Size = new System.Drawing.Size(40, 20);
        m_corrige.Text = "Hamming (7,4)";
        // UnInstall removes the entry by this key, and the sub-items go with it because they hang
        // beneath it.
        m_corrige.Name = "mnuCorrect";

        // 
        // m_apropos
        // 
        m_apropos.Size = new System.Drawing.Size(152, 22);
        m_apropos.Text = "A Propos";
        m_apropos.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
        // 
        // m_aide
        // 
        m_aide.Size = new System.Drawing.Size(152, 22);
        m_aide.Text = "Comment il marche?";
        m_aide.Click += new System.EventHandler(this.webSiteToolStripMenuItem_Click);



        menu.Items.Add(m_corrige);
    }

    public void UnInstall(MenuStrip menu)
    {
        menu.Items.RemoveByKey("mnuCorrect");
    }
    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Credits text shown in the About box.
        string m_msg = "Example Team - Example School\r\nJean EXEMPLE, Paul EXEMPLE, Marie EXEMPLE, Anne EXEMPLE - ING1 GR4";
        MessageBox.Show(m_msg, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
    { 
        // The path is built from the executable's folder, not the current directory, so the PDF is
        // found wherever the program is started from.
        if (File.Exists(Application.StartupPath+"\\aide\\hamming74.pdf") == true)
            Process.Start(Application.StartupPath + "\\aide\\hamming74.pdf");
            else
           Process.Start("http://project.example/hamming_74.html");
    }

}
