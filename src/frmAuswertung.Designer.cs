namespace FIS_N_Tierartenerfassung2010
{
    partial class frmAuswertung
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
            this.cmdClose = new System.Windows.Forms.Button();
            this.dgvAuswertung = new System.Windows.Forms.DataGridView();
            this.Art = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuswertung)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(231, 281);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "Schließen";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // dgvAuswertung
            // 
            this.dgvAuswertung.AllowUserToAddRows = false;
            this.dgvAuswertung.AllowUserToDeleteRows = false;
            this.dgvAuswertung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAuswertung.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Art,
            this.Anzahl});
            this.dgvAuswertung.Location = new System.Drawing.Point(12, 12);
            this.dgvAuswertung.Name = "dgvAuswertung";
            this.dgvAuswertung.Size = new System.Drawing.Size(294, 263);
            this.dgvAuswertung.TabIndex = 2;
            // 
            // Art
            // 
            this.Art.HeaderText = "Art";
            this.Art.MinimumWidth = 50;
            this.Art.Name = "Art";
            this.Art.ReadOnly = true;
            this.Art.Width = 200;
            // 
            // Anzahl
            // 
            this.Anzahl.HeaderText = "Anzahl";
            this.Anzahl.Name = "Anzahl";
            this.Anzahl.ReadOnly = true;
            this.Anzahl.Width = 50;
            // 
            // frmAuswertung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 312);
            this.ControlBox = false;
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.dgvAuswertung);
            this.Name = "frmAuswertung";
            this.Text = "Auswertung";
            this.Load += new System.EventHandler(this.frmAuswertung_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAuswertung)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.DataGridView dgvAuswertung;
        private System.Windows.Forms.DataGridViewTextBoxColumn Art;
        private System.Windows.Forms.DataGridViewTextBoxColumn Anzahl;
    }
}
