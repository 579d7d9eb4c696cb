/*
 * Drives the species-map dialog frmArtkarte through the user interface. Each test's constructor
 * makes a layer named Kartierung, enters three points through the main form with statuses BN, BZ
 * and BV, and opens the dialog with the Artkarte command. Waehle checks the dialog's species list,
 * picks an entry and clicks a button. The tests then check the layer's definition expression, the
 * colour its unique-value renderer gives each status, and the layer that saving adds to the map.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FIS_N_Tierartenerfassung2010;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class ArtkarteTests : Sitzung
    {
        private readonly IFeatureLayer m_layer;
        private readonly frmArtkarte m_artkarte;

        public ArtkarteTests()
        {
            m_layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            // Each entry splits into species, status and the number that is later read back as the
            // point's X_COORD.
            foreach (string punkt in new[] { "Amsel BN 10", "Star BZ 20", "Amsel BV 30" })
            {
                string[] werte = punkt.Split(' ');
                Steuerelement<ComboBox>(form, "cbxStatus").SelectedItem = werte[1];
                Erfasse(form, werte[0], int.Parse(werte[2]), 10);
            }
            Klicke("Artkarte");
            m_artkarte = Application.OpenForms.OfType<frmArtkarte>().Single();
        }

        private void Waehle(string auswahl, string knopf)
        {
            ComboBox arten = Steuerelement<ComboBox>(m_artkarte, "cbxAuswahl");
            // This list is checked before every choice: Alle first, then each species once, so the
            // two Amsel points give a single entry.
            Assert.Equal(new[] { "Alle", "Amsel", "Star" }, arten.Items.Cast<string>());
            arten.SelectedItem = auswahl;
            Steuerelement<Button>(m_artkarte, knopf).PerformClick();
        }

        private static string Farben(IFeatureLayer layer)
        {
            IUniqueValueRenderer renderer = (IUniqueValueRenderer)((IGeoFeatureLayer)layer).Renderer;
            // Builds a line such as "STATUS BN=0,176,0 …" from the renderer's first field and each
            // status's marker colour, always in the order BN, BV, BZ, whatever order the renderer
            // holds its values in.
            return renderer.get_Field(0) + " " + string.Join(" ", new[] { "BN", "BV", "BZ" }.Select(s =>
            {
                IRgbColor farbe = (IRgbColor)((IMarkerSymbol)renderer.get_Symbol(s)).Color;
                return s + "=" + farbe.Red + "," + farbe.Green + "," + farbe.Blue;
            }));
        }

        [Fact]
        public void OK_mit_einer_Art_zeigt_nur_diese_nach_Status_gefaerbt()
        {
            Waehle("Star", "cmdOK");
            Assert.Equal("ART_D = 'Star'", ((IFeatureLayerDefinition2)m_layer).DefinitionExpression);
            // BN and BZ match the Circle 1 and Circle 5 gallery colours, while BV is expected as
            // white.
            Assert.Equal("STATUS BN=0,176,0 BV=255,255,255 BZ=230,0,0", Farben(m_layer));
            Assert.False(m_artkarte.Visible);
        }

        [Fact]
        public void OK_mit_Alle_hebt_den_Filter_auf()
        {
            ((IFeatureLayerDefinition2)m_layer).DefinitionExpression = "ART_D = 'Star'";
            Waehle("Alle", "cmdOK");
            Assert.Equal("", ((IFeatureLayerDefinition2)m_layer).DefinitionExpression);
        }

        [Theory]
        [InlineData("Amseln.shp", "Amseln")]
        [InlineData("Amseln 05.2012", "Amseln 05.2012")]
        public void Als_Shapefile_speichern_legt_einen_Layer_nur_mit_den_Punkten_der_Art_an(string datei, string name)
        {
            // The dialog answers are set up before the click: the file dialog gets a path in
            // Ordner, and the next dialog gets rbGK, then cmdOK. A ".shp" ending is dropped from
            // the layer name, but "05.2012" stays whole.
            Dialoge.Antworte(Dialoge.Datei(Path.Combine(Ordner, datei)), Dialoge.Klick("rbGK", "cmdOK"));
            Waehle("Amsel", "cmdSpeichern");

            IFeatureLayer amseln = (IFeatureLayer)Dokument.FocusMap.get_Layer(0);
            Assert.Equal(name, amseln.Name);
            // Only the two Amsel points are expected, in the order they were entered, keeping
            // their statuses BN and BV.
            Assert.Equal(new[] { "Amsel BN 10", "Amsel BV 30" },
                Punkte(amseln).Select(p => Wert(p, "ART_D") + " " + Wert(p, "STATUS") + " " + Wert(p, "X_COORD")));
            Assert.Equal("STATUS BN=0,176,0 BV=255,255,255 BZ=230,0,0", Farben(amseln));
        }
    }
}
