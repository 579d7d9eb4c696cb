/*
 * Checks the evaluation window. It sums the stored counts per species into one grid row each, and
 * without a feature layer it only warns and opens no window.
 */
using System.Linq;
using System.Windows.Forms;
using FIS_N_Tierartenerfassung2010;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class AuswertungTests : Sitzung
    {
        [Fact]
        public void Auswertung_zeigt_je_Art_eine_Zeile_mit_der_summierten_Anzahl()
        {
            NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Erfasse(form, "Amsel", 10, 10);
            form.numAnzahl.Value = 3;
            // The second Amsel has a count of 3, so a colony question is expected, and answering
            // Yes keeps the point.
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.Yes));
            Erfasse(form, "Amsel", 20, 20);
            form.numAnzahl.Value = 1;
            Erfasse(form, "Star", 30, 30);

            Klicke("Auswertung");

            DataGridView tabelle = Steuerelement<DataGridView>(Application.OpenForms.OfType<frmAuswertung>().Single(), "dgvAuswertung");
            // Amsel adds the default count 1 from the first capture to the 3 from the second,
            // giving 4. Each row is read as its name cell followed by its count cell.
            Assert.Equal(new[] { "Amsel 4", "Star 1" }, tabelle.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
        }

        [Fact]
        public void Auswertung_ohne_Featurelayer_bittet_die_Layerauswahl_zu_pruefen()
        {
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.OK));
            Klicke("Auswertung");
            Assert.Equal(new[] { "Bitte prüfen Sie die Layerauswahl!" }, Dialoge.Texte);
            Assert.Empty(Application.OpenForms.OfType<frmAuswertung>());
        }
    }
}
