/*
 * Drives the capture form and the two capture tools against a shapefile layer, then reads back
 * what was stored. Each test starts the form through the toolbar and fills its controls. It then
 * sends mouse down, move and up to a tool as map clicks and compares the stored features field by
 * field. Further cases cover counts above one, a missing species, rectangle and near-click
 * selection, a non-point target layer, a layer without features, closing the form, tool enabling,
 * and a layer whose fields follow the order that cmdErfassung writes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FIS_N_Tierartenerfassung2010;
using Xunit;

namespace Tierartenerfassung.Tests
{
    public class ErfassungTests : Sitzung
    {
        /// <summary>
        /// Gives each optional control a distinct value, so that every one of them can be found
        /// again among the stored attributes.
        /// </summary>
        private static void Fuelle(frmTierartenerfassung form)
        {
            Steuerelement<ComboBox>(form, "cbxStatus").SelectedItem = "BV";
            Steuerelement<TextBox>(form, "txtJahr").Text = "2012";
            Steuerelement<TextBox>(form, "txtMeldeNr").Text = "12345";
            Steuerelement<TextBox>(form, "txtErfassungsmethode").Text = "Revierkartierung";
            Steuerelement<TextBox>(form, "txtBeobacht").Text = "April bis Juni";
            Steuerelement<TextBox>(form, "txtBemerkung").Text = "am Teich";
            Steuerelement<CheckBox>(form, "chkAlleRLArten").Checked = true;
            Steuerelement<CheckBox>(form, "chkWeitergabe").Checked = true;
        }

        [Fact]
        public void Starten_fuellt_die_Artenliste_aus_der_Datenbank()
        {
            NeuesThema("Kartierung");
            // The species list is bound to a DataTable that is read from the database.
            DataTable arten = (DataTable)Steuerelement<ComboBox>(Starten(), "cbxArt").DataSource;

            Assert.Equal(new[] { "ART_D", "ART_L", "ART_K", "EURING" }, arten.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(12, arten.Rows.Count);
            // Here row 6 holds the EURING code as the text "04930", and once saved it becomes the
            // integer 4930.
            Assert.Equal(new object[] { "Kiebitz", "Vanellus vanellus", "Ki", "04930" }, arten.Rows[6].ItemArray);
        }

        [Fact]
        public void Ein_Klick_speichert_einen_Punkt_mit_den_Werten_des_Formulars()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Fuelle(form);
            Erfasse(form, "Kiebitz", 120, 80);

            IFeature punkt = Punkte(layer).Single();
            // The 19 values are fields 2 to 20 in the layer's field order, from X_COORD through
            // AUFTRAG. The screen point (120, 80) is expected as X 120 and Y -80, and the count
            // defaults to 1.
            Assert.Equal(new object[] { 120.0, -80.0, 4930, "Kiebitz", "Vanellus vanellus", "Ki", 1, "BV", 0, 2012, "April bis Juni",
                "Revierkartierung", "12345", "am Teich", 1, 0, 0, 1, 0 }, Enumerable.Range(2, 19).Select(punkt.get_Value));
            Assert.Equal(-80.0, ((IPoint)punkt.Shape).Y);
            // The next point starts without the remark
            Assert.Equal("", Steuerelement<TextBox>(form, "txtBemerkung").Text);
            // Both the text box and the form's strBemerkung field must be cleared.
            Assert.Equal("", form.strBemerkung);
        }

        [Fact]
        public void Eine_Anzahl_ueber_1_wird_nur_als_Kolonie_gespeichert()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            // With a count of 25, every capture asks whether the point is a single breeding site
            // or a colony. The first question is answered Yes and the second No.
            form.numAnzahl.Value = 25;
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.Yes), Dialoge.Knopf(DialogResult.No));
            Erfasse(form, "Mehlschwalbe", 10, 10);
            Erfasse(form, "Mehlschwalbe", 20, 20);
            Assert.Equal(new[] { "Einzelbrutplatz oder Kolonie", "Einzelbrutplatz oder Kolonie" }, Dialoge.Titel);

            // Only the point answered Yes is stored, with its count of 25 and KOLONIE set to 1, so
            // the No answer discards the second click.
            IFeature kolonie = Punkte(layer).Single();
            Assert.Equal(25, Wert(kolonie, "Anzahl"));
            Assert.Equal(1, Wert(kolonie, "KOLONIE"));
            Assert.Equal(10.0, Wert(kolonie, "X_COORD"));
        }

        [Fact]
        public void Ohne_gewaehlte_Art_wird_nichts_gespeichert()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Assert.Equal("", form.strArt_K);
            Steuerelement<CheckBox>(form, "chkPunktsetzen").Checked = true;
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.OK));
            // The arguments are button, shift, x and y, and button 1 is the left button.
            Werkzeug("cmdTierartenerfassung").OnMouseDown(1, 0, 10, 10);
            Assert.Equal(new[] { "Bitte Selektieren Sie eine Art bevor Sie mit der Erfassung beginnen." }, Dialoge.Texte);
            Assert.Empty(Punkte(layer));
        }

        [Fact]
        public void Ein_aufgezogenes_Rechteck_selektiert_die_Punkte_darin_und_Selektion_loeschen_entfernt_sie()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Erfasse(form, "Amsel", 10, 10);
            Erfasse(form, "Star", 20, 20);
            Erfasse(form, "Amsel", 200, 200);
            Steuerelement<CheckBox>(form, "chkPunktsetzen").Checked = false;
            Steuerelement<CheckBox>(form, "chkSelektieren").Checked = true;

            // Down at (5, 5), then move and up at (25, 25), draw a rectangle that holds the points
            // at (10, 10) and (20, 20), ids 0 and 1, but not the one at (200, 200).
            Werkzeug("cmdTierartenerfassung").OnMouseDown(1, 0, 5, 5);
            Werkzeug("cmdTierartenerfassung").OnMouseMove(1, 0, 25, 25);
            Werkzeug("cmdTierartenerfassung").OnMouseUp(1, 0, 25, 25);
            // The ids are sorted because the order of the selection is not part of the
            // expectation.
            Assert.Equal(new[] { 0, 1 }, ((FeatureLayerClass)layer).SelectedIds.OrderBy(i => i));

            Steuerelement<Button>(form, "cmdSelektionLoeschen").PerformClick();
            // Deleting the selection leaves only the point at X 200.
            Assert.Equal(new object[] { 200.0 }, Punkte(layer).Select(p => Wert(p, "X_COORD")));
        }

        [Fact]
        public void Ein_Klick_neben_einen_Punkt_selektiert_ihn_auch_nach_einem_Rechteck_ueber_einem_Flaechenlayer()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Erfasse(form, "Amsel", 10, 10);
            Erfasse(form, "Star", 200, 200);
            Steuerelement<CheckBox>(form, "chkPunktsetzen").Checked = false;
            Steuerelement<CheckBox>(form, "chkSelektieren").Checked = true;
            // A polygon layer is made the selected layer, so the rectangle targets a layer that is
            // not a point layer.
            IFieldsEdit felder = new FieldsClass();
            felder.AddField(new FieldClass { Name_2 = "Shape", Type_2 = esriFieldType.esriFieldTypeGeometry,
                GeometryDef_2 = new GeometryDefClass { GeometryType_2 = esriGeometryType.esriGeometryPolygon } });
            IFeatureLayer flaechen = new FeatureLayerClass { Name = "Flaechen", FeatureClass = new FeatureClass("Flaechen", felder, "Shape") };
            Dokument.FocusMap.AddLayer(flaechen);
            Dokument.SelectedLayer = flaechen;

            Werkzeug("cmdTierartenerfassung").OnMouseDown(1, 0, 5, 5);
            Werkzeug("cmdTierartenerfassung").OnMouseMove(1, 0, 25, 25);
            Werkzeug("cmdTierartenerfassung").OnMouseUp(1, 0, 25, 25);
            Assert.Equal(new[] { "Der Ziellayer ist kein Punktlayer" }, Dialoge.Texte);

            Dokument.SelectedLayer = layer;
            // A click at (202, 201) lies next to the point at (200, 200) rather than on it, so
            // selection has to allow some distance. Id 1 is the Star point.
            Werkzeug("cmdTierartenerfassung").OnMouseDown(1, 0, 202, 201);
            Werkzeug("cmdTierartenerfassung").OnMouseUp(1, 0, 202, 201);
            Assert.Equal(new[] { 1 }, ((FeatureLayerClass)layer).SelectedIds);
        }

        [Fact]
        public void Mit_einem_Rasterlayer_in_der_Auswahl_oeffnen_Starten_und_Erfassung_das_Formular()
        {
            // A layer that has no features is selected, yet Starten and Erfassung are each
            // expected to open a form, two in total.
            Rasterlayer luftbild = new Rasterlayer { Name = "Luftbild" };
            Dokument.FocusMap.AddLayer(luftbild);
            Dokument.SelectedLayer = luftbild;
            Klicke("Starten");
            Klicke("Erfassung");
            Assert.Equal(2, Application.OpenForms.OfType<frmTierartenerfassung>().Count());
        }

        /// <summary>
        /// Has only a name and no feature class.
        /// </summary>
        private class Rasterlayer : ILayer
        {
            public string Name { get; set; }
        }

        [Fact]
        public void Beenden_schliesst_das_Formular_und_der_naechste_Klick_erfasst_nichts()
        {
            IFeatureLayer layer = NeuesThema("Kartierung");
            frmTierartenerfassung form = Starten();
            Erfasse(form, "Amsel", 10, 10);

            // After Beenden no capture form stays open. A later click with the tool shows no
            // dialog and adds no point, so the single point is the one captured before.
            Klicke("Beenden");
            Assert.Empty(Application.OpenForms.OfType<frmTierartenerfassung>());
            Werkzeug("cmdTierartenerfassung").OnMouseDown(1, 0, 50, 50);
            Werkzeug("cmdTierartenerfassung").OnMouseUp(1, 0, 50, 50);
            Assert.Empty(Dialoge.Texte);
            Assert.Single(Punkte(layer));
        }

        [Fact]
        public void Die_Werkzeuge_sind_erst_mit_einem_Layer_in_der_Karte_aktiv()
        {
            // With an empty map both capture tools are disabled, and Neues Thema adds a layer that
            // enables them.
            Assert.False(Werkzeug("cmdTierartenerfassung").Enabled);
            Assert.False(Werkzeug("cmdErfassung").Enabled);
            NeuesThema("Kartierung");
            Assert.True(Werkzeug("cmdTierartenerfassung").Enabled);
            Assert.True(Werkzeug("cmdErfassung").Enabled);
        }

        [Fact]
        public void Erfassung_speichert_in_ihrer_eigenen_Feldreihenfolge_mit_der_gewaehlten_Datenbank()
        {
            IFeatureLayer layer = new FeatureLayerClass { Name = "Altbestand", FeatureClass = AlteFeldreihenfolge() };
            Dokument.FocusMap.AddLayer(layer);
            Dokument.SelectedLayer = layer;
            string datenbank = Path.Combine(Ordner, "Arten.mdb");
            // The database is copied into the session folder. The first message reports that
            // Tierartenerfassung.mdb cannot be found, and after OK the file dialog is answered
            // with the copy.
            File.Copy("Tierartenerfassung.mdb", datenbank);
            Dialoge.Antworte(Dialoge.Knopf(DialogResult.OK), Dialoge.Datei(datenbank));
            Klicke("Erfassung");
            Assert.Equal("Die Datenbank Tierartenerfassung.mdb konnte nicht gefunden werden!", Dialoge.Texte[0]);
            frmTierartenerfassung form = Application.OpenForms.OfType<frmTierartenerfassung>().Single();
            Fuelle(form);
            Erfasse(form, "Kiebitz", 120, 80, "cmdErfassung");

            // The values match the Kiebitz test but follow the AlteFeldreihenfolge order. Anzahl 1
            // sits at index 4, before EURING, and JAHR, MELDERNR, METHODE and BEMERKUNG come
            // before STATUS.
            Assert.Equal(new object[] { 120.0, -80.0, 1, 4930, "Kiebitz", "Vanellus vanellus", "Ki", 2012, "12345", "Revierkartierung",
                "am Teich", "BV", 0, "April bis Juni", 1, 0, 0, 1, 0 }, Enumerable.Range(2, 19).Select(Punkte(layer).Single().get_Value));
        }

        /// <summary>A point class with the field order that cmdErfassung writes (Anzahl at 4, EURING at 5, ...).</summary>
        private IFeatureClass AlteFeldreihenfolge()
        {
            IFieldsEdit felder = new FieldsClass();
            GeometryDefClass geometrie = new GeometryDefClass { GeometryType_2 = esriGeometryType.esriGeometryPoint };
            felder.AddField(new FieldClass { Name_2 = "OID", Type_2 = esriFieldType.esriFieldTypeOID });
            felder.AddField(new FieldClass { Name_2 = "Shape", Type_2 = esriFieldType.esriFieldTypeGeometry, GeometryDef_2 = geometrie });
            foreach (string feld in "X_COORD Y_COORD Anzahl EURING ART_D ART_L ART_K JAHR MELDERNR METHODE BEMERKUNG STATUS KOLONIE ZEITRAUM RL ALLEARTEN EINZELMELD WEITERGABE AUFTRAG".Split(' '))
            {
                // The type is chosen by name: a name ending in _COORD is Double, a name found in
                // the text list is String, and every other name is Integer. For example, JAHR and
                // RL become Integer.
                esriFieldType typ = feld.EndsWith("_COORD") ? esriFieldType.esriFieldTypeDouble
                    : "ART_D ART_L ART_K MELDERNR METHODE BEMERKUNG STATUS ZEITRAUM".Contains(feld) ? esriFieldType.esriFieldTypeString
                    : esriFieldType.esriFieldTypeInteger;
                felder.AddField(new FieldClass { Name_2 = feld, Type_2 = typ });
            }
            // The class is created as a shapefile in the session folder, which the session deletes
            // when it is disposed.
            IFeatureWorkspace workspace = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(Ordner, 0);
            return workspace.CreateFeatureClass("Altbestand", felder, null, null, esriFeatureType.esriFTSimple, "Shape", "");
        }
    }
}
