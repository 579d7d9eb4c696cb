namespace FIS_N_Tierartenerfassung2010
{
    partial class frmTierartenerfassung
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
            this.lblArt = new System.Windows.Forms.Label();
            this.lblAnzahl = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblJahr = new System.Windows.Forms.Label();
            this.lblMeldeNr = new System.Windows.Forms.Label();
            this.lblErfassungsmethode = new System.Windows.Forms.Label();
            this.lblBeobacht = new System.Windows.Forms.Label();
            this.lblBemerkung = new System.Windows.Forms.Label();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.cbxArt = new System.Windows.Forms.ComboBox();
            this.numAnzahl = new System.Windows.Forms.NumericUpDown();
            this.cbxStatus = new System.Windows.Forms.ComboBox();
            this.txtJahr = new System.Windows.Forms.TextBox();
            this.txtMeldeNr = new System.Windows.Forms.TextBox();
            this.txtErfassungsmethode = new System.Windows.Forms.TextBox();
            this.txtBeobacht = new System.Windows.Forms.TextBox();
            this.txtBemerkung = new System.Windows.Forms.TextBox();
            this.chkAlleRLArten = new System.Windows.Forms.CheckBox();
            this.chkAlleArten = new System.Windows.Forms.CheckBox();
            this.chkEinzelmeldung = new System.Windows.Forms.CheckBox();
            this.chkWeitergabe = new System.Windows.Forms.CheckBox();
            this.chkBehoerdenauftrag = new System.Windows.Forms.CheckBox();
            this.chkPunktsetzen = new System.Windows.Forms.CheckBox();
            this.chkSelektieren = new System.Windows.Forms.CheckBox();
            this.cmdSelektionLoeschen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numAnzahl)).BeginInit();
            this.SuspendLayout();
            // 
            // lblArt
            // 
            this.lblArt.AutoSize = true;
            this.lblArt.Location = new System.Drawing.Point(12, 15);
            this.lblArt.Name = "lblArt";
            this.lblArt.TabIndex = 0;
            this.lblArt.Text = "Art:";
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.AutoSize = true;
            this.lblAnzahl.Location = new System.Drawing.Point(12, 42);
            this.lblAnzahl.Name = "lblAnzahl";
            this.lblAnzahl.TabIndex = 1;
            this.lblAnzahl.Text = "Anzahl:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 69);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Status:";
            // 
            // lblJahr
            // 
            this.lblJahr.AutoSize = true;
            this.lblJahr.Location = new System.Drawing.Point(12, 115);
            this.lblJahr.Name = "lblJahr";
            this.lblJahr.TabIndex = 3;
            this.lblJahr.Text = "Jahr:";
            // 
            // lblMeldeNr
            // 
            this.lblMeldeNr.AutoSize = true;
            this.lblMeldeNr.Location = new System.Drawing.Point(12, 142);
            this.lblMeldeNr.Name = "lblMeldeNr";
            this.lblMeldeNr.TabIndex = 4;
            this.lblMeldeNr.Text = "Melder-Nr.:";
            // 
            // lblErfassungsmethode
            // 
            this.lblErfassungsmethode.AutoSize = true;
            this.lblErfassungsmethode.Location = new System.Drawing.Point(12, 169);
            this.lblErfassungsmethode.Name = "lblErfassungsmethode";
            this.lblErfassungsmethode.TabIndex = 5;
            this.lblErfassungsmethode.Text = "Erfassungsmethode:";
            // 
            // lblBeobacht
            // 
            this.lblBeobacht.AutoSize = true;
            this.lblBeobacht.Location = new System.Drawing.Point(12, 196);
            this.lblBeobacht.Name = "lblBeobacht";
            this.lblBeobacht.TabIndex = 6;
            this.lblBeobacht.Text = "Beobachtungszeitraum:";
            // 
            // lblBemerkung
            // 
            this.lblBemerkung.AutoSize = true;
            this.lblBemerkung.Location = new System.Drawing.Point(12, 223);
            this.lblBemerkung.Name = "lblBemerkung";
            this.lblBemerkung.TabIndex = 7;
            this.lblBemerkung.Text = "Bemerkung:";
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.AutoSize = true;
            this.lblStatusInfo.Location = new System.Drawing.Point(12, 92);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.TabIndex = 8;
            this.lblStatusInfo.Text = "BN = Brutnachweis, BV = Brutverdacht, BZ = Brutzeitfeststellung";
            // 
            // cbxArt
            // 
            this.cbxArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxArt.Location = new System.Drawing.Point(150, 12);
            this.cbxArt.Name = "cbxArt";
            this.cbxArt.Size = new System.Drawing.Size(200, 21);
            this.cbxArt.TabIndex = 9;
            this.cbxArt.SelectedIndexChanged += new System.EventHandler(this.cbxArt_SelectedIndexChanged);
            // 
            // numAnzahl
            // 
            this.numAnzahl.Location = new System.Drawing.Point(150, 39);
            this.numAnzahl.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numAnzahl.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAnzahl.Name = "numAnzahl";
            this.numAnzahl.Size = new System.Drawing.Size(80, 20);
            this.numAnzahl.TabIndex = 10;
            this.numAnzahl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAnzahl.ValueChanged += new System.EventHandler(this.numAnzahl_ValueChanged);
            // 
            // cbxStatus
            // 
            this.cbxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStatus.Items.AddRange(new object[] {
            "BN",
            "BV",
            "BZ"});
            this.cbxStatus.Location = new System.Drawing.Point(150, 66);
            this.cbxStatus.Name = "cbxStatus";
            this.cbxStatus.Size = new System.Drawing.Size(80, 21);
            this.cbxStatus.TabIndex = 11;
            this.cbxStatus.SelectedIndexChanged += new System.EventHandler(this.cbxStatus_SelectedIndexChanged);
            // 
            // txtJahr
            // 
            this.txtJahr.Location = new System.Drawing.Point(150, 112);
            this.txtJahr.MaxLength = 4;
            this.txtJahr.Name = "txtJahr";
            this.txtJahr.Size = new System.Drawing.Size(200, 20);
            this.txtJahr.TabIndex = 12;
            this.txtJahr.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtMeldeNr
            // 
            this.txtMeldeNr.Location = new System.Drawing.Point(150, 139);
            this.txtMeldeNr.MaxLength = 5;
            this.txtMeldeNr.Name = "txtMeldeNr";
            this.txtMeldeNr.Size = new System.Drawing.Size(200, 20);
            this.txtMeldeNr.TabIndex = 13;
            this.txtMeldeNr.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtErfassungsmethode
            // 
            this.txtErfassungsmethode.Location = new System.Drawing.Point(150, 166);
            this.txtErfassungsmethode.MaxLength = 30;
            this.txtErfassungsmethode.Name = "txtErfassungsmethode";
            this.txtErfassungsmethode.Size = new System.Drawing.Size(200, 20);
            this.txtErfassungsmethode.TabIndex = 14;
            this.txtErfassungsmethode.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtBeobacht
            // 
            this.txtBeobacht.Location = new System.Drawing.Point(150, 193);
            this.txtBeobacht.MaxLength = 64;
            this.txtBeobacht.Name = "txtBeobacht";
            this.txtBeobacht.Size = new System.Drawing.Size(200, 20);
            this.txtBeobacht.TabIndex = 15;
            this.txtBeobacht.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtBemerkung
            // 
            this.txtBemerkung.Location = new System.Drawing.Point(150, 220);
            this.txtBemerkung.MaxLength = 64;
            this.txtBemerkung.Name = "txtBemerkung";
            this.txtBemerkung.Size = new System.Drawing.Size(200, 20);
            this.txtBemerkung.TabIndex = 16;
            this.txtBemerkung.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chkAlleRLArten
            // 
            this.chkAlleRLArten.AutoSize = true;
            this.chkAlleRLArten.Location = new System.Drawing.Point(12, 250);
            this.chkAlleRLArten.Name = "chkAlleRLArten";
            this.chkAlleRLArten.TabIndex = 17;
            this.chkAlleRLArten.Text = "Alle Rote-Liste-Arten erfasst";
            this.chkAlleRLArten.UseVisualStyleBackColor = true;
            this.chkAlleRLArten.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkAlleArten
            // 
            this.chkAlleArten.AutoSize = true;
            this.chkAlleArten.Location = new System.Drawing.Point(12, 273);
            this.chkAlleArten.Name = "chkAlleArten";
            this.chkAlleArten.TabIndex = 18;
            this.chkAlleArten.Text = "Alle Arten erfasst";
            this.chkAlleArten.UseVisualStyleBackColor = true;
            this.chkAlleArten.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkEinzelmeldung
            // 
            this.chkEinzelmeldung.AutoSize = true;
            this.chkEinzelmeldung.Location = new System.Drawing.Point(12, 296);
            this.chkEinzelmeldung.Name = "chkEinzelmeldung";
            this.chkEinzelmeldung.TabIndex = 19;
            this.chkEinzelmeldung.Text = "Einzelmeldung";
            this.chkEinzelmeldung.UseVisualStyleBackColor = true;
            this.chkEinzelmeldung.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkWeitergabe
            // 
            this.chkWeitergabe.AutoSize = true;
            this.chkWeitergabe.Location = new System.Drawing.Point(12, 319);
            this.chkWeitergabe.Name = "chkWeitergabe";
            this.chkWeitergabe.TabIndex = 20;
            this.chkWeitergabe.Text = "Weitergabe erlaubt";
            this.chkWeitergabe.UseVisualStyleBackColor = true;
            this.chkWeitergabe.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkBehoerdenauftrag
            // 
            this.chkBehoerdenauftrag.AutoSize = true;
            this.chkBehoerdenauftrag.Location = new System.Drawing.Point(12, 342);
            this.chkBehoerdenauftrag.Name = "chkBehoerdenauftrag";
            this.chkBehoerdenauftrag.TabIndex = 21;
            this.chkBehoerdenauftrag.Text = "Behördenauftrag";
            this.chkBehoerdenauftrag.UseVisualStyleBackColor = true;
            this.chkBehoerdenauftrag.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkPunktsetzen
            // 
            this.chkPunktsetzen.AutoSize = true;
            this.chkPunktsetzen.Location = new System.Drawing.Point(12, 378);
            this.chkPunktsetzen.Name = "chkPunktsetzen";
            this.chkPunktsetzen.TabIndex = 22;
            this.chkPunktsetzen.Text = "Punkte setzen";
            this.chkPunktsetzen.UseVisualStyleBackColor = true;
            this.chkPunktsetzen.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSelektieren
            // 
            this.chkSelektieren.AutoSize = true;
            this.chkSelektieren.Location = new System.Drawing.Point(150, 378);
            this.chkSelektieren.Name = "chkSelektieren";
            this.chkSelektieren.TabIndex = 23;
            this.chkSelektieren.Text = "Selektieren";
            this.chkSelektieren.UseVisualStyleBackColor = true;
            this.chkSelektieren.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cmdSelektionLoeschen
            // 
            this.cmdSelektionLoeschen.Location = new System.Drawing.Point(230, 405);
            this.cmdSelektionLoeschen.Name = "cmdSelektionLoeschen";
            this.cmdSelektionLoeschen.Size = new System.Drawing.Size(120, 23);
            this.cmdSelektionLoeschen.TabIndex = 24;
            this.cmdSelektionLoeschen.Text = "Selektion löschen";
            this.cmdSelektionLoeschen.UseVisualStyleBackColor = true;
            this.cmdSelektionLoeschen.Click += new System.EventHandler(this.cmdSelektionLoeschen_Click);
            // 
            // frmTierartenerfassung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 440);
            this.ControlBox = false;
            this.Controls.Add(this.lblArt);
            this.Controls.Add(this.lblAnzahl);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblJahr);
            this.Controls.Add(this.lblMeldeNr);
            this.Controls.Add(this.lblErfassungsmethode);
            this.Controls.Add(this.lblBeobacht);
            this.Controls.Add(this.lblBemerkung);
            this.Controls.Add(this.lblStatusInfo);
            this.Controls.Add(this.cbxArt);
            this.Controls.Add(this.numAnzahl);
            this.Controls.Add(this.cbxStatus);
            this.Controls.Add(this.txtJahr);
            this.Controls.Add(this.txtMeldeNr);
            this.Controls.Add(this.txtErfassungsmethode);
            this.Controls.Add(this.txtBeobacht);
            this.Controls.Add(this.txtBemerkung);
            this.Controls.Add(this.chkAlleRLArten);
            this.Controls.Add(this.chkAlleArten);
            this.Controls.Add(this.chkEinzelmeldung);
            this.Controls.Add(this.chkWeitergabe);
            this.Controls.Add(this.chkBehoerdenauftrag);
            this.Controls.Add(this.chkPunktsetzen);
            this.Controls.Add(this.chkSelektieren);
            this.Controls.Add(this.cmdSelektionLoeschen);
            this.Name = "frmTierartenerfassung";
            this.Text = "Tierartenerfassung";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTierartenerfassung_FormClosed);
            this.Load += new System.EventHandler(this.frmTierartenerfassung_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numAnzahl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArt;
        private System.Windows.Forms.Label lblAnzahl;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblJahr;
        private System.Windows.Forms.Label lblMeldeNr;
        private System.Windows.Forms.Label lblErfassungsmethode;
        private System.Windows.Forms.Label lblBeobacht;
        private System.Windows.Forms.Label lblBemerkung;
        private System.Windows.Forms.Label lblStatusInfo;
        private System.Windows.Forms.ComboBox cbxArt;
        public System.Windows.Forms.NumericUpDown numAnzahl;
        private System.Windows.Forms.ComboBox cbxStatus;
        private System.Windows.Forms.TextBox txtJahr;
        private System.Windows.Forms.TextBox txtMeldeNr;
        private System.Windows.Forms.TextBox txtErfassungsmethode;
        private System.Windows.Forms.TextBox txtBeobacht;
        private System.Windows.Forms.TextBox txtBemerkung;
        private System.Windows.Forms.CheckBox chkAlleRLArten;
        private System.Windows.Forms.CheckBox chkAlleArten;
        private System.Windows.Forms.CheckBox chkEinzelmeldung;
        private System.Windows.Forms.CheckBox chkWeitergabe;
        private System.Windows.Forms.CheckBox chkBehoerdenauftrag;
        private System.Windows.Forms.CheckBox chkPunktsetzen;
        private System.Windows.Forms.CheckBox chkSelektieren;
        private System.Windows.Forms.Button cmdSelektionLoeschen;
    }
}
