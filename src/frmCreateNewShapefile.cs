using System;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Auswahl des Koordinatensystems für ein neues Thema: 1 = Gauß-Krüger, 2 = UTM.
    /// </summary>
    public partial class frmCreateNewShapefile : Form
    {
        public int iKoordSys;

        public frmCreateNewShapefile()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            iKoordSys = rbGK.Checked ? 1 : 2;
            this.Close();
        }
    }
}
