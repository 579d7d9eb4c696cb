using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Map tool that creates sighting points on a click and, when the form is in select mode,
    /// selects points by a dragged box or a single click.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c35e8fd4-73d0-4d8f-86cc-b712a71a9c7f")]
    [ProgId("FIS_N_Tierartenerfassung2010.cmdTierartenerfassung")]
    public sealed class cmdTierartenerfassung : BaseTool
    {
        #region COM Registration Function(s)
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunction()]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);

        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);

        }

        #endregion
        #endregion

        //instantiate forms and other variables

        private frmTierartenerfassung pTierartenerfassung;
        private IHookHelper m_hookHelper = null;
        private IApplication m_application;
        /// <summary>
        /// Holds the mouse-down point and then the latest drag position in map coordinates.
        /// </summary>
        private IPoint m_pPoint;                         //the point we use to select by
        private bool m_bIsMouseDown;              //in the case that we want to select by polygon instead of point
        private INewEnvelopeFeedback m_pFeedbackEnv;     //geometry used on mousedown move and up to draw polygon interactively on the map
        DataTable source;

        public cmdTierartenerfassung()
        {
            m_hookHelper = null;

            base.m_category = "Tierartenerfassung"; //localizable text 
            base.m_caption = "Starten";  //localizable text
            base.m_message = "Tierartenerfassung";  //localizable text 
            base.m_toolTip = "Tierartenerfassung";
            base.m_name = "Tierartenerfassung";

            try
            {
                string bitmapResourceName = GetType().Name + ".bmp";
                base.m_bitmap = new Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        public override void OnCreate(object hook)
        {
            if (hook == null)
                return;

            m_application = hook as IApplication;

            //Disable if it is not ArcMap
            if (hook is IMxApplication)
                base.m_enabled = true;
            else
                base.m_enabled = false;
        }
        /// <summary>
        /// Prüft ob ein Kartendokument geöffnet ist
        /// </summary>
        public override bool Enabled
        {
            get
            {
                IMxDocument pDoc = m_application.Document as IMxDocument;
                if (pDoc.FocusMap.LayerCount > 0)
                    return true;
                else
                    return false;
            }
        }
        public override void OnClick()
        {
            // The species table is loaded once per tool instance and reused; after a failed load
            // the empty table is loaded again on the next click.
            if (source == null || source.Rows.Count == 0)
            {
                source = new DataTable();

                Csharp_Access_Datenbank();
            }

            //instantiate the Form
            pTierartenerfassung = new frmTierartenerfassung(source);

            //show the form
            pTierartenerfassung.Show();
        }
        /// <summary>
        /// Methode zur direkten Verbindung zur Access-Datenbank und Bereitstellung 
        /// des DataTables als Datenquelle für die Combobox frmTieartenerfassung.cs.
        /// </summary>
        public void Csharp_Access_Datenbank()
        {
            System.Data.OleDb.OleDbConnection objConnection;
            string strSQL;
            System.Data.OleDb.OleDbDataAdapter objDataAdapter;
            // Verbindung zur Datenbank im Arbeitsverzeichnis aufnehmen.

            try
            {
                // The relative data source is resolved against the process working directory, not
                // the add-in folder.
                objConnection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; " + "Data Source=Tierartenerfassung.mdb");
                // using closes the connection also when an exception follows Open.
                using (objConnection)
                {
                    objConnection.Open();
                    strSQL = "SELECT ART_D, ART_L, ART_K, EURING FROM voe_voegel";
                    objDataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, objConnection);
                    objDataAdapter.Fill(source);

                    objConnection.Close();
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Die Datenbank Tierartenerfassung.mdb konnte nicht gefunden werden!");
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Datenbank (*.mdb)|*.mdb";
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Errors in this retry are not caught here and pass up to the caller.
                    objConnection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; " + "Data Source=" + openFileDialog1.FileName);
                    using (objConnection)
                    {
                        objConnection.Open();
                        strSQL = "SELECT ART_D, ART_L, ART_K, EURING FROM voe_voegel";
                        objDataAdapter = new System.Data.OleDb.OleDbDataAdapter(strSQL, objConnection);
                        objDataAdapter.Fill(source);
                    
                        objConnection.Close();
                    }
                }
                
            } 
        }
        /// <summary>
        /// Mouse-Befehl für "Klick" im Kartenfenster. Überprüfung des Geometrietyps des Ziellayers und Erfassung eines neuen Punktes an der Klickposition.
        /// </summary>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            try
            {
                //declare a new IMxDocument
                IMxDocument pDoc = m_application.Document as IMxDocument;
                IFeatureLayer pFeaturelayer = (IFeatureLayer)pDoc.SelectedLayer;
                // A point is only created while the form is in point mode and a species short name
                // is set; any exception in here, including a null form or a non-feature layer,
                // ends in the point-layer hint below, with the exception's message.
                if (pTierartenerfassung.bPunktsetzen == true)
                {
                    if (pTierartenerfassung.strArt_K != "")
                    {
                        IFeatureClass pFeaturecl;
                        pFeaturecl = pFeaturelayer.FeatureClass;
                        //You must make sure that the active Layer is a featurelayer containing points.
                        //test the shap-typ of the activ layer and define pFeatureClass
                        if (pFeaturecl.ShapeType != esriGeometryType.esriGeometryPoint)
                        {
                            MessageBox.Show("Der Ziellayer ist kein Punktlayer!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        //convert screen to map coordinates and create the new point
                        IPoint point = pDoc.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                        //create the new point in Geodatabase with editing of attributes
                        //Insert the new feature
                        if (Convert.ToInt32(pTierartenerfassung.strAnzahl) > 1)
                        {
                            // Counts above 1 are only stored once the user confirms a breeding
                            // colony; on No nothing is written and the form keeps its values.
                            if (MessageBox.Show("Die Anzahl kann nur in Kolonien mehr als 1 betragen! Ist das eine Brutkolonie?", "Einzelbrutplatz oder Kolonie", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                //Editing Start
                                //create a new feature with the attributes we defined in the form
                                IFeature pFeature;
                                pFeature = pFeaturecl.CreateFeature();
                                pFeature.Shape = point;
                                // Field indices 2 to 20 are fixed positions in the target feature
                                // class, so its schema must keep this column order or values land
                                // in the wrong fields.
                                pFeature.set_Value(2, pFeature.Extent.XMin);                       //Koordinaten
                                pFeature.set_Value(3, pFeature.Extent.YMin);                       //Koordinaten
                                pFeature.set_Value(8, pTierartenerfassung.strAnzahl);         //Anzahl
                                pFeature.set_Value(4, pTierartenerfassung.strEuring);       //Euring-Artschlüssel
                                pFeature.set_Value(5, pTierartenerfassung.strArt_D);        //Artname Deutsch
                                pFeature.set_Value(6, pTierartenerfassung.strArt_L);        //Artname Latein
                                pFeature.set_Value(7, pTierartenerfassung.strArt_K);        //Artname Kurzform
                                pFeature.set_Value(11, pTierartenerfassung.strJahr);        //Jahr
                                pFeature.set_Value(14, pTierartenerfassung.strMeldeNr);        //Meldenummer
                                pFeature.set_Value(13, pTierartenerfassung.strErfassungsmethode); //Erfassungsmethode
                                pFeature.set_Value(15, pTierartenerfassung.strBemerkung);          //Bemerkungen  
                                pFeature.set_Value(9, pTierartenerfassung.strStatus);       //Status
                                // Field 10 records the colony confirmation and is true only on
                                // this path.
                                pFeature.set_Value(10, true);                   //Brutkolonie bestätigt
                                pFeature.set_Value(12, pTierartenerfassung.strBeobacht);  //Beobachter
                                pFeature.set_Value(16, pTierartenerfassung.bAlleRLArten);                
                                pFeature.set_Value(17, pTierartenerfassung.bAlleArten);                
                                pFeature.set_Value(18, pTierartenerfassung.bEinzelmeldung);                
                                pFeature.set_Value(19, pTierartenerfassung.bWeitergabe);                
                                pFeature.set_Value(20, pTierartenerfassung.bBehoerdenauftrag);                
                                pFeature.Store();
                                pDoc.ActiveView.Refresh();
                            }
                        }
                        else if (Convert.ToInt32(pTierartenerfassung.strAnzahl) == 1)
                        {
                            //Editing Start
                            //create a new feature with the attributes we defined in the form
                            IFeature pFeature;
                            pFeature = pFeaturecl.CreateFeature();
                            pFeature.Shape = point;
                            pFeature.set_Value(2, pFeature.Extent.XMin);                       //Koordinaten
                            pFeature.set_Value(3, pFeature.Extent.YMin);                       //Koordinaten
                            pFeature.set_Value(8, pTierartenerfassung.strAnzahl);         //Anzahl
                            pFeature.set_Value(4, pTierartenerfassung.strEuring);       //Euring-Artschlüssel
                            pFeature.set_Value(5, pTierartenerfassung.strArt_D);        //Artname Deutsch
                            pFeature.set_Value(6, pTierartenerfassung.strArt_L);        //Artname Latein
                            pFeature.set_Value(7, pTierartenerfassung.strArt_K);        //Artname Kurzform
                            pFeature.set_Value(11, pTierartenerfassung.strJahr);        //Jahr
                            pFeature.set_Value(14, pTierartenerfassung.strMeldeNr);        //Meldenummer
                            pFeature.set_Value(13, pTierartenerfassung.strErfassungsmethode); //Erfassungsmethode
                            pFeature.set_Value(15, pTierartenerfassung.strBemerkung);          //Bemerkungen 
                            pFeature.set_Value(9, pTierartenerfassung.strStatus);       //Status
                            pFeature.set_Value(10, false);                  //Brutkolonie bestätigt
                            pFeature.set_Value(12, pTierartenerfassung.strBeobacht);  //Beobachter
                            pFeature.set_Value(16, pTierartenerfassung.bAlleRLArten);
                            pFeature.set_Value(17, pTierartenerfassung.bAlleArten);
                            pFeature.set_Value(18, pTierartenerfassung.bEinzelmeldung);
                            pFeature.set_Value(19, pTierartenerfassung.bWeitergabe);
                            pFeature.set_Value(20, pTierartenerfassung.bBehoerdenauftrag);
                            pFeature.Store();
                            pDoc.ActiveView.Refresh();

                            // Only the single-count path clears the remark, so the next point
                            // starts without one; the colony path keeps it.
                            pTierartenerfassung.updateTextBox("");
                            pTierartenerfassung.strBemerkung = ""; //Setzt den erneuten Punkt in "Standardbemerkung"-Modus! Also ohne Bemerkung!
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bitte Selektieren Sie eine Art bevor Sie mit der Erfassung beginnen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                // Selection is checked separately from point creation, so with both flags set one
                // click can create a point and also start a selection.
                if (pTierartenerfassung.bSelektieren == true)
                {
                    IActiveView pActiveView = pDoc.FocusMap as IActiveView;
                    //convert the screen point to a point in the feature layer pDoc
                    m_pPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);

                    //Indicates that the mouse has been clicked on the screen and we
                    //are about to start dragging the mouse
                    m_bIsMouseDown = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bitte Selektieren Sie einen Punktlayer bevor Sie mit der Erfassung beginnen.\n" + ex.Message, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Mouse-Befehl von der Mausbewegung
        /// </summary>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            //declare a new IMxDocument
            //Avoid null errors if OnMouseMove occurs in other views besides Data frame.
            if (m_bIsMouseDown == true)
            {
                IMxDocument pDoc = m_application.Document as IMxDocument;
                IFeatureLayer pFeaturelayer = (IFeatureLayer)pDoc.SelectedLayer;
                IActiveView pActiveView = pDoc.FocusMap as IActiveView;
                // The feedback envelope is created lazily on the first move, so a click without
                // dragging leaves it null and OnMouseUp selects by point.
                if (m_pFeedbackEnv == null)
                {
                    m_pFeedbackEnv = new NewEnvelopeFeedback();
                    m_pFeedbackEnv.Display = pActiveView.ScreenDisplay;
                    m_pFeedbackEnv.Start(m_pPoint);
                }
                m_pPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                m_pFeedbackEnv.MoveTo(m_pPoint);
            }
        }
        /// <summary>
        /// Mouse-Befehl von Nachlassen der Maustaste. Bereitstellung der selektierten Punkte für pEnumFeature.
        /// </summary>
        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {
            try
            {
                if (pTierartenerfassung.bSelektieren == true)
                {
                    IMxDocument pDoc = m_application.Document as IMxDocument;
                    IFeatureLayer pFeaturelayer = (IFeatureLayer)pDoc.SelectedLayer;
                    IFeatureSelection pFeatSel = (IFeatureSelection)pFeaturelayer;
                    //create a new SpatialFilter to be used to select the feature by pDoc
                    ISpatialFilter pFilter = new SpatialFilterClass();
                    pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    IFeatureClass pFeaturecl;
                    pFeaturecl = pFeaturelayer.FeatureClass;
                    //You must make sure that the active Layer is a featurelayer containing points.
                    //test the shap-typ of the activ layer and define pFeatureClass
                    if (pFeaturecl.ShapeType != esriGeometryType.esriGeometryPoint)
                    {
                        System.Windows.Forms.MessageBox.Show("Der Ziellayer ist kein Punktlayer");
                        m_pFeedbackEnv = null;
                        m_bIsMouseDown = false;
                        return;
                    }
                    //Clear all previously selected features
                    IActiveView pActiveView = pDoc.FocusMap as IActiveView;
                    // Redrawing the selection phase before the new selection clears the old
                    // highlight.
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                    //Select by envelope or by point, depending on if according variables are not null
                    pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    if (m_pFeedbackEnv != null)
                    {
                        IEnvelope pEnvelope = m_pFeedbackEnv.Stop();
                        pFilter.Geometry = pEnvelope;
                    }
                    else
                    {
                        // A click selects within 3 points (about 4 pixels) of the click point
                        IEnvelope pEnvelope = m_pPoint.Envelope;
                        double dTolerance = pActiveView.ScreenDisplay.DisplayTransformation.FromPoints(3);
                        pEnvelope.Expand(dTolerance, dTolerance, false);
                        pFilter.Geometry = pEnvelope;
                    }

                    // find our if the shift key is on 
                    if (Shift == 1)
                    {
                        // If the shift key is held down then 
                        // toggle the features in the selection set 
                        pFeatSel.SelectFeatures(pFilter, esriSelectionResultEnum.esriSelectionResultXOR, false);
                    }
                    else
                    {
                        // select the features into the selection set 
                        pFeatSel.SelectFeatures(pFilter, esriSelectionResultEnum.esriSelectionResultNew, false);
                    }
                    //show the selected features
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
                    IMap pMap = pDoc.FocusMap;

                    //set references in the form to the objects
                    pTierartenerfassung.pFeatureLayer = pFeaturelayer;
                    pTierartenerfassung.pFS = pFeatSel;
                    pTierartenerfassung.pSelection = pActiveView.Selection;
                    pTierartenerfassung.pEnumFeature = pMap.FeatureSelection as IEnumFeature;
                    pTierartenerfassung.pMxDoc = pDoc;

                    // Resetting here lets the next drag start a fresh envelope at the new
                    // mouse-down point.
                    m_pFeedbackEnv = null;
                    m_bIsMouseDown = false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Bitte Selektieren Sie einen Punktlayer bevor Sie mit der Erfassung beginnen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_pFeedbackEnv = null;
                m_bIsMouseDown = false;
            }
        }
    }
}
