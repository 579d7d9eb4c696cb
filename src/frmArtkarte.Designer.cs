namespace FIS_N_Tierartenerfassung2010
{
    partial class frmArtkarte
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdSpeichern = new System.Windows.Forms.Button();
            this.cbxAuswahl = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(214, 211);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdSpeichern
            // 
            this.cmdSpeichern.Location = new System.Drawing.Point(68, 211);
            this.cmdSpeichern.Name = "cmdSpeichern";
            this.cmdSpeichern.Size = new System.Drawing.Size(140, 23);
            this.cmdSpeichern.TabIndex = 4;
            this.cmdSpeichern.Text = "Als Shapefile speichern";
            this.cmdSpeichern.UseVisualStyleBackColor = true;
            this.cmdSpeichern.Click += new System.EventHandler(this.cmdSpeichern_Click);
            // 
            // cbxAuswahl
            // 
            this.cbxAuswahl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cbxAuswahl.FormattingEnabled = true;
            this.cbxAuswahl.Location = new System.Drawing.Point(26, 42);
            this.cbxAuswahl.Name = "cbxAuswahl";
            this.cbxAuswahl.Size = new System.Drawing.Size(263, 163);
            this.cbxAuswahl.TabIndex = 2;
            // 
            // frmArtkarte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 276);
            this.ControlBox = false;
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdSpeichern);
            this.Controls.Add(this.cbxAuswahl);
            this.Name = "frmArtkarte";
            this.Text = "Artkarte erstellen";
            this.Load += new System.EventHandler(this.frmArtkarte_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdSpeichern;
        private System.Windows.Forms.ComboBox cbxAuswahl;
    }
}
