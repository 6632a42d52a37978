namespace Pourcent
{
    partial class param
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar Pourcent;
        private System.Windows.Forms.TextBox text_percent;
        private System.Windows.Forms.Button button1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Pourcent = new System.Windows.Forms.TrackBar();
            this.text_percent = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Pourcent)).BeginInit();
            this.SuspendLayout();
            // 
            // Pourcent
            // 
            this.Pourcent.LargeChange = 25;
            this.Pourcent.Location = new System.Drawing.Point(11, 1);
            this.Pourcent.Maximum = 500;
            this.Pourcent.Name = "Pourcent";
            this.Pourcent.Size = new System.Drawing.Size(175, 45);
            this.Pourcent.SmallChange = 10;
            this.Pourcent.TabIndex = 0;
            this.Pourcent.TickFrequency = 20;
            this.Pourcent.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.Pourcent.Value = 50;
            this.Pourcent.Scroll += new System.EventHandler(this.Pourcent_Scroll);
            // 
            // text_percent
            // 
            this.text_percent.Location = new System.Drawing.Point(192, 13);
            this.text_percent.Name = "text_percent";
            this.text_percent.ReadOnly = true;
            this.text_percent.Size = new System.Drawing.Size(37, 20);
            this.text_percent.TabIndex = 1;
            this.text_percent.TabStop = false;
            this.text_percent.Text = "5%";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(192, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(36, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // param
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 74);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.text_percent);
            this.Controls.Add(this.Pourcent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "param";
            this.Text = "Paramètre : Pourcentage d'erreurs";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.Pourcent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
