/*
 * Holds the current entries of the cbxArt form in public fields so that map tools can read them on
 * each click. Each control's change handler copies its value into the matching string or flag.
 * cbxArt is bound to the DataTable given to the constructor, and picking a row copies its ART_D,
 * ART_L, ART_K and EURING values, while clearing the choice empties them. The tools also hand in
 * the layer, selection and document after a selection. The delete button walks that enumeration,
 * deletes each feature it yields and then redraws the view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Erfassungsformular: die Werkzeuge lesen bei jedem Klick in die Karte die Werte der Felder
    /// und die beiden Modi "Punkte setzen" und "Selektieren".
    /// </summary>
    public partial class frmTierartenerfassung : Form
    {
        public string strArt_D = "";
        public string strArt_L = "";
        public string strArt_K = "";
        public string strEuring = "";
        /// <summary>
        /// Starts at "1" so that a count exists before numAnzahl ever changes, and
        /// numAnzahl_ValueChanged overwrites it from then on.
        /// </summary>
        public string strAnzahl = "1";
        public string strStatus = "";
        public string strJahr = "";
        public string strMeldeNr = "";
        public string strErfassungsmethode = "";
        public string strBeobacht = "";
        public string strBemerkung = "";

        public bool bAlleRLArten;
        public bool bAlleArten;
        public bool bEinzelmeldung;
        public bool bWeitergabe;
        public bool bBehoerdenauftrag;
        public bool bPunktsetzen;
        public bool bSelektieren;

        // Von den Werkzeugen nach jeder Selektion gesetzt
        public IFeatureLayer pFeatureLayer;
        public IFeatureSelection pFS;
        public ISelection pSelection;
        public IEnumFeature pEnumFeature;
        public IMxDocument pMxDoc;

        private DataTable m_source;

        /// <summary>
        /// source must hold the columns ART_D, ART_L, ART_K and EURING, because cbxArt displays
        /// ART_D and cbxArt_SelectedIndexChanged reads all four; a missing column makes the
        /// DataRowView indexer throw.
        /// </summary>
        public frmTierartenerfassung(DataTable source)
        {
            InitializeComponent();
            m_source = source;
            txtJahr.Text = DateTime.Now.Year.ToString();
        }

        public void updateTextBox(string strText)
        {
            txtBemerkung.Text = strText;
        }

        private void frmTierartenerfassung_Load(object sender, EventArgs e)
        {
            cbxArt.DisplayMember = "ART_D";
            cbxArt.DataSource = m_source;
            // Zu Beginn ist keine Art gewählt
            cbxArt.SelectedIndex = -1;
        }

        private void cbxArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView pRow = cbxArt.SelectedItem as DataRowView;
            // Index -1 comes from the reset in the Load handler. Both checks lead to an empty
            // choice, so the four strings are cleared rather than kept from the previous row.
            if (cbxArt.SelectedIndex < 0 || pRow == null)
            {
                strArt_D = strArt_L = strArt_K = strEuring = "";
                return;
            }
            strArt_D = pRow["ART_D"].ToString();
            strArt_L = pRow["ART_L"].ToString();
            strArt_K = pRow["ART_K"].ToString();
            strEuring = pRow["EURING"].ToString();
        }

        private void numAnzahl_ValueChanged(object sender, EventArgs e)
        {
            // The cast drops any fraction, so a value of 2.7 gives "2".
            strAnzahl = ((int)numAnzahl.Value).ToString();
        }

        private void cbxStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            strStatus = cbxStatus.Text;
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Rereads all five boxes whatever the sender, so one handler can serve every box and
            // the fields match all boxes after any change.
            strJahr = txtJahr.Text;
            strMeldeNr = txtMeldeNr.Text;
            strErfassungsmethode = txtErfassungsmethode.Text;
            strBeobacht = txtBeobacht.Text;
            strBemerkung = txtBemerkung.Text;
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Rereads every box, so bPunktsetzen and bSelektieren are both true at once when both
            // boxes are checked.
            bAlleRLArten = chkAlleRLArten.Checked;
            bAlleArten = chkAlleArten.Checked;
            bEinzelmeldung = chkEinzelmeldung.Checked;
            bWeitergabe = chkWeitergabe.Checked;
            bBehoerdenauftrag = chkBehoerdenauftrag.Checked;
            bPunktsetzen = chkPunktsetzen.Checked;
            bSelektieren = chkSelektieren.Checked;
        }

        /// <summary>
        /// Löscht die selektierten Punkte, die das Werkzeug nach der letzten Selektion übergeben hat.
        /// </summary>
        private void cmdSelektionLoeschen_Click(object sender, EventArgs e)
        {
            // pEnumFeature stays null until a tool has handed over a selection. pMxDoc is used
            // below without a check, so it must be set whenever pEnumFeature is.
            if (pEnumFeature == null)
                return;
            // Rewinds the enumeration so that a second click, or one after a tool has already
            // walked it, still starts from the first feature.
            pEnumFeature.Reset();
            IFeature pFeature = pEnumFeature.Next();
            while (pFeature != null)
            {
                pFeature.Delete();
                pFeature = pEnumFeature.Next();
            }
            // Redraws the view so the deleted points disappear from the map.
            pMxDoc.ActiveView.Refresh();
        }

        private void frmTierartenerfassung_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ein geschlossenes Formular erfasst und selektiert nichts mehr
            bPunktsetzen = false;
            bSelektieren = false;
        }
    }
}
