/*
 * Lets the user pick one distinct value of attribute field 5 (or "Alle") and then either filter
 * and symbolize the selected map layer or copy the matching features into a new shapefile. On
 * load, the distinct field-5 texts of the features in pFeatureLayer fill the list box, with "Alle"
 * first. OK runs Artkarte, which sets a definition query on ART_D for the chosen text and a
 * unique-value renderer on STATUS. The save button runs JustOne, which asks for a path, has
 * clsCreateNewShapefile create the file, copies every feature whose field 5 equals the chosen text
 * into the first map layer and gives that layer the same STATUS renderer through JustOneSymbol.
 * pFeatureLayer, pMxDoc and pApp must be set before the form is shown, because Load and both
 * buttons read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

namespace FIS_N_Tierartenerfassung2010
{
    public partial class frmArtkarte : Form
    {
        /// <summary>
        /// Used only to build the choice list; the button actions work on pMxDoc.SelectedLayer and
        /// on the first map layer instead.
        /// </summary>
        public IFeatureLayer pFeatureLayer;
        public IMxDocument pMxDoc;
        public IApplication pApp;
        /// <summary>
        /// Distinct field-5 texts in first-seen order, with "Alle" at index 0; bound to cbxAuswahl
        /// as its DataSource in Load.
        /// </summary>
        List<String> strAuswertung = new List<string>();

        public frmArtkarte()
        {
            InitializeComponent();
        }

        private void frmArtkarte_Load(object sender, EventArgs e)
        {
            // read the field 5 of all features and put it in a list
            IFeatureClass pfClass = pFeatureLayer.FeatureClass;
            // A null filter returns every feature; false asks for a non-recycling cursor, so each
            // NextFeature call hands back its own feature object.
            IFeatureCursor pfCursor = pfClass.Search(null, false);
            IFeature pFeature = pfCursor.NextFeature();
            // Added before the loop so it stays first; if a feature's field 5 reads "Alle",
            // Contains keeps it from being listed twice.
            strAuswertung.Add("Alle");

            while (pFeature != null)
            {
                // The comparison is on ToString text and is case-sensitive, so "Fuchs" and "fuchs"
                // become two entries, and a value that comes back as DBNull turns into an empty
                // entry.
                if (!strAuswertung.Contains(pFeature.get_Value(5).ToString()))
                {
                    strAuswertung.Add(pFeature.get_Value(5).ToString());
                }
                pFeature = pfCursor.NextFeature();
            }
            // Frees the COM cursor at once instead of waiting for garbage collection to let go of
            // the data source.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pfCursor);

            // The designer sets DropDownStyle to Simple, so the user can also type text that is
            // not in the list; both actions read cbxAuswahl.Text, not the selected item.
            cbxAuswahl.DataSource = strAuswertung;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // If Artkarte throws, Close is skipped and the form stays open.
            Artkarte();
            this.Close();
        }

        private void cmdSpeichern_Click(object sender, EventArgs e)
        {
            // JustOne returns early when the save dialog is cancelled, and the form is closed
            // either way.
            JustOne();
            this.Close();
        }

        private void Artkarte()
        {
            // Works on whichever layer is selected in the table of contents. The casts throw if
            // that layer is not a feature layer, and with no selection they give null, so the
            // first member access throws.
            ILayer pLayer = pMxDoc.SelectedLayer;
            IFeatureLayer fLayer = (IFeatureLayer)pLayer;
            IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)fLayer;

            IUniqueValueRenderer pUvRenderer = new UniqueValueRendererClass();

            IFeatureLayerDefinition2 pfLayerDef = (IFeatureLayerDefinition2)fLayer;

            // Example: choosing "Kuhl's" gives the expression ART_D = 'Kuhl''s'; the doubled quote
            // keeps the SQL string literal closed at the right place.
            if (cbxAuswahl.Text != "Alle")
            {
                pfLayerDef.DefinitionExpression = "ART_D = '" + cbxAuswahl.Text.Replace("'", "''") + "'";

            }
            else
            {
                // An empty expression removes any earlier filter, so the layer shows all its
                // features again.
                pfLayerDef.DefinitionExpression = "";
            }

            // White, applied below to the "Circle 11" symbol that stands for status BV.
            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 255;
            pRgbColor.Green = 255;
            pRgbColor.Blue = 255;


            IMarkerSymbol pMarkerSymbolGreen = null;
            IMarkerSymbol pMarkerSymbolRed = null;
            IMarkerSymbol pMarkerSymbolWhite = null;
            IStyleGallery pStyleGallery = pMxDoc.StyleGallery;
            // Marker symbols of the Default category in ESRI.style from the document's style
            // gallery; a name that is not found leaves its variable null.
            IEnumStyleGalleryItem pEnumStyleGalleryItem = pStyleGallery.get_Items("Marker Symbols", "ESRI.style", "Default");
            pEnumStyleGalleryItem.Reset();
            IStyleGalleryItem pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            while (pStyleGalleryItem != null)
            {
                // The checks are separate ifs over the whole gallery, so if a name occurs more
                // than once, the last match is the one kept.
                if (pStyleGalleryItem.Name == "Circle 1")
                {
                    pMarkerSymbolGreen = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 5")
                {
                    pMarkerSymbolRed = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 11")
                {
                    pMarkerSymbolWhite = (IMarkerSymbol)pStyleGalleryItem.Item;
                    pMarkerSymbolWhite.Color = pRgbColor;
                }

                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            }

            //...create a SimpleMarkerSymbol
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            // Drawn for every STATUS value other than BN, BV and BZ, because UseDefaultSymbol is
            // set to true below.
            pSimpleMarkerSymbol.Style = ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle;


            // One key field, STATUS: BN is drawn with Circle 1, BV with the white Circle 11 and BZ
            // with Circle 5.
            pUvRenderer.FieldCount = 1;
            pUvRenderer.set_Field(0, "STATUS");
            pUvRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)pSimpleMarkerSymbol;
            pUvRenderer.UseDefaultSymbol = true;
            pUvRenderer.AddValue("BN", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolGreen);
            pUvRenderer.AddValue("BV", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolWhite);
            pUvRenderer.AddValue("BZ", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolRed);

            // Replaces whatever renderer the layer had; UpdateContents refreshes the table of
            // contents and Refresh redraws the map.
            pGeoFeatLayer.Renderer = (ESRI.ArcGIS.Carto.IFeatureRenderer)pUvRenderer;

            pMxDoc.UpdateContents();
            pMxDoc.ActiveView.Refresh();

        }

        /// <summary>
        /// Builds the same STATUS renderer as Artkarte on the selected layer but never touches its
        /// definition expression, so an earlier filter stays in force.
        /// </summary>
        private void AlleArten()
        {
            ILayer pLayer = pMxDoc.SelectedLayer;
            IFeatureLayer fLayer = (IFeatureLayer)pLayer;
            IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)fLayer;

            IUniqueValueRenderer pUvRenderer = new UniqueValueRendererClass();

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 255;
            pRgbColor.Green = 255;
            pRgbColor.Blue = 255;

            IMarkerSymbol pMarkerSymbolGreen = null;
            IMarkerSymbol pMarkerSymbolRed = null;
            IMarkerSymbol pMarkerSymbolWhite = null;
            IStyleGallery pStyleGallery = pMxDoc.StyleGallery;
            IEnumStyleGalleryItem pEnumStyleGalleryItem = pStyleGallery.get_Items("Marker Symbols", "ESRI.style", "Default");
            pEnumStyleGalleryItem.Reset();
            IStyleGalleryItem pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            while (pStyleGalleryItem != null)
            {
                if (pStyleGalleryItem.Name == "Circle 1")
                {
                    pMarkerSymbolGreen = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 5")
                {
                    pMarkerSymbolRed = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 11")
                {
                    pMarkerSymbolWhite = (IMarkerSymbol)pStyleGalleryItem.Item;
                    pMarkerSymbolWhite.Color = pRgbColor;
                }

                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            }

            //...create a SimpleMarkerSymbol
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            pSimpleMarkerSymbol.Style = ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle;


            pUvRenderer.FieldCount = 1;
            pUvRenderer.set_Field(0, "STATUS");
            pUvRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)pSimpleMarkerSymbol;
            pUvRenderer.UseDefaultSymbol = true;
            pUvRenderer.AddValue("BN", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolGreen);
            pUvRenderer.AddValue("BV", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolWhite);
            pUvRenderer.AddValue("BZ", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolRed);

            pGeoFeatLayer.Renderer = (ESRI.ArcGIS.Carto.IFeatureRenderer)pUvRenderer;

            pMxDoc.UpdateContents();
            pMxDoc.ActiveView.Refresh();
        }

        /// <summary>
        /// Builds the same STATUS renderer as Artkarte but puts it on the first layer of the focus
        /// map, the layer JustOne copies features into.
        /// </summary>
        private void JustOneSymbol()
        {
            ILayer pLayer = pMxDoc.FocusMap.get_Layer(0);
            IFeatureLayer fLayer = (IFeatureLayer)pLayer;
            IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)fLayer;

            IUniqueValueRenderer pUvRenderer = new UniqueValueRendererClass();

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 255;
            pRgbColor.Green = 255;
            pRgbColor.Blue = 255;

            IMarkerSymbol pMarkerSymbolGreen = null;
            IMarkerSymbol pMarkerSymbolRed = null;
            IMarkerSymbol pMarkerSymbolWhite = null;
            IStyleGallery pStyleGallery = pMxDoc.StyleGallery;
            IEnumStyleGalleryItem pEnumStyleGalleryItem = pStyleGallery.get_Items("Marker Symbols", "ESRI.style", "Default");
            pEnumStyleGalleryItem.Reset();
            IStyleGalleryItem pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            while (pStyleGalleryItem != null)
            {
                if (pStyleGalleryItem.Name == "Circle 1")
                {
                    pMarkerSymbolGreen = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 5")
                {
                    pMarkerSymbolRed = (IMarkerSymbol)pStyleGalleryItem.Item;
                }

                if (pStyleGalleryItem.Name == "Circle 11")
                {
                    pMarkerSymbolWhite = (IMarkerSymbol)pStyleGalleryItem.Item;
                    pMarkerSymbolWhite.Color = pRgbColor;
                }

                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
            }

            //...create a SimpleMarkerSymbol
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            pSimpleMarkerSymbol.Style = ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle;


            pUvRenderer.FieldCount = 1;
            pUvRenderer.set_Field(0, "STATUS");
            pUvRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)pSimpleMarkerSymbol;
            pUvRenderer.UseDefaultSymbol = true;
            pUvRenderer.AddValue("BN", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolGreen);
            pUvRenderer.AddValue("BV", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolWhite);
            pUvRenderer.AddValue("BZ", "STATUS", (ESRI.ArcGIS.Display.ISymbol)pMarkerSymbolRed);

            pGeoFeatLayer.Renderer = (ESRI.ArcGIS.Carto.IFeatureRenderer)pUvRenderer;

            pMxDoc.UpdateContents();
            pMxDoc.ActiveView.Refresh();
        }
        private void JustOne()
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                // The chosen text is offered as the file name.
                string newFileName = cbxAuswahl.Text;
                string newDir = "";

                saveFileDialog1.FileName = newFileName;
                saveFileDialog1.Filter = "shp files (*.shp)|*.shp";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Example: "C:\data\Kuhl.shp" gives "\Kuhl.shp", then "Kuhl.shp" after Remove;
                    // newDir becomes "C:\data\", keeping its trailing backslash, and cutting ".shp"
                    // leaves "Kuhl"; a name without ".shp" stays whole.
                    newFileName = (saveFileDialog1.FileName).Substring((saveFileDialog1.FileName).LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                    newFileName = newFileName.Remove(0, 1);

                    //First part will be path without file name and with '\\' at the end
                    newDir = (saveFileDialog1.FileName).Remove((saveFileDialog1.FileName).Length - newFileName.Length);

                    //cut out extension of file (.shp)
                    if (newFileName.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
                        newFileName = newFileName.Remove(newFileName.Length - 4);

                    // An empty name, as when the user enters just ".shp", creates no shapefile,
                    // but the copy below still runs against the first map layer.
                    if (newFileName != "")
                    {
                        clsCreateNewShapefile newShape = new clsCreateNewShapefile();
                        newShape.NewShapefile(pApp, newFileName, newDir);
                    }

                }
                else
                {
                    // After a cancel, nothing is created or copied.
                    return;
                }

                // The source is the selected layer, which may differ from the pFeatureLayer the
                // list was built from.
                ILayer pLayer = pMxDoc.SelectedLayer;
                IFeatureLayer pSelLayer = (IFeatureLayer)pLayer;

                IFeatureClass pFeatureClass = pSelLayer.FeatureClass;
                IFeatureCursor pCursor = pFeatureClass.Search(null, false);
                IFeature pFeature = pCursor.NextFeature();

                // The target is the first layer in the focus map's layer order.
                ILayer pActLayer = pMxDoc.FocusMap.get_Layer(0);
                IFeatureLayer pTargetLayer = (IFeatureLayer)pActLayer;
                IFeatureClass pTargetFeatureClass = pTargetLayer.FeatureClass;

                while (pFeature != null)
                {
                    // Exact, case-sensitive text match against the chosen or typed value.
                    if (pFeature.get_Value(5).ToString() == cbxAuswahl.Text)
                    {
                        IFeature pNewFeature = pTargetFeatureClass.CreateFeature();
                        // Fields 2 to 20 are copied by position, so the target class needs the
                        // same field order from index 2 up to 20; the geometry is set separately
                        // and Store writes each new feature on its own.
                        pNewFeature.set_Value(2, pFeature.get_Value(2));
                        pNewFeature.set_Value(3, pFeature.get_Value(3));
                        pNewFeature.set_Value(4, pFeature.get_Value(4));
                        pNewFeature.set_Value(5, pFeature.get_Value(5));
                        pNewFeature.set_Value(6, pFeature.get_Value(6));
                        pNewFeature.set_Value(7, pFeature.get_Value(7));
                        pNewFeature.set_Value(8, pFeature.get_Value(8));
                        pNewFeature.set_Value(9, pFeature.get_Value(9));
                        pNewFeature.set_Value(10, pFeature.get_Value(10));
                        pNewFeature.set_Value(11, pFeature.get_Value(11));
                        pNewFeature.set_Value(12, pFeature.get_Value(12));
                        pNewFeature.set_Value(13, pFeature.get_Value(13));
                        pNewFeature.set_Value(14, pFeature.get_Value(14));
                        pNewFeature.set_Value(15, pFeature.get_Value(15));
                        pNewFeature.set_Value(16, pFeature.get_Value(16));
                        pNewFeature.set_Value(17, pFeature.get_Value(17));
                        pNewFeature.set_Value(18, pFeature.get_Value(18));
                        pNewFeature.set_Value(19, pFeature.get_Value(19));
                        pNewFeature.set_Value(20, pFeature.get_Value(20));
                        pNewFeature.Shape = pFeature.Shape;
                        pNewFeature.Store();
                    }
                    pFeature = pCursor.NextFeature();

                }
                // The cursor is released before the target layer is redrawn with its new symbols.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                JustOneSymbol();

            }

            catch (Exception)
            {

                // The bare throw passes the exception on with its original stack trace to the
                // button handler, which then skips Close.
                throw;
            }
        }
    }
}
