namespace FIS_N_Tierartenerfassung2010
{
    partial class frmCreateNewShapefile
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
            this.rbGK = new System.Windows.Forms.RadioButton();
            this.rbUTM = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbGK
            // 
            this.rbGK.AutoSize = true;
            this.rbGK.Location = new System.Drawing.Point(26, 20);
            this.rbGK.Name = "rbGK";
            this.rbGK.TabIndex = 0;
            this.rbGK.Text = "Gauß-Krüger";
            this.rbGK.UseVisualStyleBackColor = true;
            // 
            // rbUTM
            // 
            this.rbUTM.AutoSize = true;
            this.rbUTM.Location = new System.Drawing.Point(26, 45);
            this.rbUTM.Name = "rbUTM";
            this.rbUTM.TabIndex = 1;
            this.rbUTM.Text = "UTM";
            this.rbUTM.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(118, 80);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmCreateNewShapefile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 115);
            this.Controls.Add(this.rbGK);
            this.Controls.Add(this.rbUTM);
            this.Controls.Add(this.cmdOK);
            this.Name = "frmCreateNewShapefile";
            this.Text = "Koordinatensystem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbGK;
        private System.Windows.Forms.RadioButton rbUTM;
        private System.Windows.Forms.Button cmdOK;
    }
}
