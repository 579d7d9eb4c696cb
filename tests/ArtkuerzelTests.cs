/*
 * Checks the two annotation commands on the chosen layer: adding turns labels on with the species
 * abbreviation field, removing turns them off, and without a feature layer both commands show the
 * same warning.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class ArtkuerzelTests : Sitzung
    {
        [Fact]
        public void Artkuerzel_hinzufuegen_beschriftet_mit_ART_K_und_entfernen_blendet_aus()
        {
            IGeoFeatureLayer layer = (IGeoFeatureLayer)NeuesThema("Kartierung");

            Klicke("Artkürzel hinzufügen");
            Assert.True(layer.DisplayAnnotation);
            // Exactly one label class is expected, and its expression is "[ART_K]".
            Assert.Equal(new[] { "[ART_K]" }, layer.AnnotationProperties.Cast<ILabelEngineLayerProperties>().Select(l => l.Expression));

            Klicke("Artkürzel entfernen");
            Assert.False(layer.DisplayAnnotation);
        }

        [Fact]
        public void Ohne_Featurelayer_bitten_beide_die_Layerauswahl_zu_pruefen()
        {
            // One OK is queued per message box, because each command shows its own warning.
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.OK), Dialoge.Knopf(DialogResult.OK));
            Klicke("Artkürzel hinzufügen");
            Klicke("Artkürzel entfernen");
            Assert.Equal(new[] { "Bitte prüfen Sie die Layerauswahl!", "Bitte prüfen Sie die Layerauswahl!" }, Dialoge.Texte);
        }
    }
}
