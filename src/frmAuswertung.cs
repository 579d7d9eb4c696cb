/*
 * Lists each name in strAuswertung next to the count at the same index in iAuswertung in a
 * read-only grid; both lists must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
    public partial class frmAuswertung : Form
    {
        public List<string> strAuswertung;
        public List<int> iAuswertung;

        public frmAuswertung()
        {
            InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmAuswertung_Load(object sender, EventArgs e)
        {
            // The loop runs over strAuswertung.Count, so iAuswertung needs at least that many
            // entries.
            for (int i = 0; i < strAuswertung.Count; i++)
            {
                dgvAuswertung.Rows.Add(strAuswertung[i],
                    iAuswertung[i].ToString());
            }
        }
    }
}
