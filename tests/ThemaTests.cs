/*
 * Checks Neues Thema. The new point shapefile layer goes on top of the map with a fixed field list
 * and the spatial reference of the chosen radio button. A file name that contains a dot keeps its
 * full name, and cancelling the save dialog adds no layer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class ThemaTests : Sitzung
    {
        [Theory]
        [InlineData("rbUTM", 25832)]
        [InlineData("rbGK", 31467)]
        public void Neues_Thema_legt_oben_einen_Punktlayer_mit_den_Erfassungsfeldern_an(string koordinatensystem, int epsg)
        {
            // A layer that is already in the map shows that the new layer is inserted above it, at
            // index 0.
            Dokument.FocusMap.AddLayer(new FeatureLayerClass { Name = "Hintergrund" });
            IFeatureLayer layer = NeuesThema("Brutvoegel2012", koordinatensystem);

            Assert.Equal(new[] { "Brutvoegel2012", "Hintergrund" }, new[] { 0, 1 }.Select(i => Dokument.FocusMap.get_Layer(i).Name));
            IFields felder = layer.FeatureClass.Fields;
            // Each field is written as its name, then its type without the esriFieldType prefix,
            // then its length only when that is positive. For example, esriFieldTypeString with
            // length 3 gives "ART_K:String3".
            Assert.Equal("OID:OID Shape:Geometry X_COORD:Double Y_COORD:Double EURING:Integer ART_D:String40 ART_L:String40 ART_K:String3 "
                + "Anzahl:Integer STATUS:String6 KOLONIE:Integer JAHR:Integer ZEITRAUM:String64 METHODE:String30 MELDERNR:String5 "
                + "BEMERKUNG:String64 RL:Integer ALLEARTEN:Integer EINZELMELD:Integer WEITERGABE:Integer AUFTRAG:Integer",
                string.Join(" ", Enumerable.Range(0, felder.FieldCount).Select(felder.get_Field).Select(f =>
                    f.Name + ":" + f.Type.ToString().Substring("esriFieldType".Length) + (f.Length > 0 ? f.Length.ToString() : ""))));
            Assert.Equal(esriGeometryType.esriGeometryPoint, layer.FeatureClass.ShapeType);
            // Field 1 is the Shape field, whose geometry definition carries the spatial reference.
            Assert.Equal(epsg, felder.get_Field(1).GeometryDef.SpatialReference.FactoryCode);
        }

        [Fact]
        public void Ein_Dateiname_mit_Punkt_und_ohne_Endung_bleibt_ganz()
        {
            Dialoge.Antworte(Dialoge.Datei(Path.Combine(Ordner, "Brutvoegel 05.2012")), Dialoge.Klick("rbUTM", "cmdOK"));
            Klicke("Neues Thema");
            // The part ".2012" is not taken as an extension to cut off.
            Assert.Equal("Brutvoegel 05.2012", Dokument.FocusMap.get_Layer(0).Name);
        }

        [Fact]
        public void Abbrechen_im_Speicherdialog_legt_nichts_an()
        {
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.Cancel));
            Klicke("Neues Thema");
            // After a cancelled save dialog the map stays empty.
            Assert.Equal(0, Dokument.FocusMap.LayerCount);
        }
    }
}
