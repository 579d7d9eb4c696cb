/*
Datenmodul FIS-N_Tierartenerfassung2010
*/

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.DataSourcesFile;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// clsCreateNewShapefile
    /// Hier nur die Anpassung auf den statischen Tierartenerfassungs-Datenbestand von 2010 - 2013
    /// </summary>
    ///
    [Guid("ab812194-385e-4667-983b-37f80eefc814")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FIS_N_Tierartenerfassung2010.clsCreateNewShapefile")]
    internal class clsCreateNewShapefile
    {
        /// <summary>
        /// Works in one of two ways: when both arguments are null, it asks the user for a target
        /// with a save dialog; when either argument is supplied, both are passed to CreateShapefile
        /// unchanged. Any exception from the dialog or from CreateShapefile ends here as a warning
        /// box, and the method returns normally.
        /// </summary>
        public void NewShapefile(IApplication pApp, string strFilename, string strPath)
        {
            try
            {
                if (strFilename == null && strPath == null)
                {
                    // The dialog only filters the list to .shp files and does not add the
                    // extension itself, which is why the extension is stripped by hand below.
                    var pDlg = new System.Windows.Forms.SaveFileDialog() { Filter = "shp files (*.shp)|*.shp" };
                    if (pDlg.ShowDialog() == DialogResult.OK)
                    {
                        // Splits the chosen full path. For "C:\data\birds.shp" this first yields
                        // "\birds.shp", then "birds.shp", the path "C:\data\" with its trailing
                        // backslash, and finally "birds"; a name without ".shp" stays whole.
                        strFilename = pDlg.FileName.Substring(pDlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                        strFilename = strFilename.Remove(0, 1);
                        // CreateShapefile joins path and name with plain string concatenation, so
                        // the trailing separator kept here is required for the file paths it
                        // builds.
                        strPath = pDlg.FileName.Remove(pDlg.FileName.Length - strFilename.Length);
                        // The check ignores case, so "BIRDS.SHP" also becomes "BIRDS".
                        if (strFilename.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
                            strFilename = strFilename.Remove(strFilename.Length - 4); // entfernt '.shp'
                    }

                    // If the dialog is cancelled, strFilename is still null, so nothing is created
                    // and no message is shown.
                    if (strFilename != null && strFilename != "")
                    {
                        CreateShapefile(strPath, strFilename, pApp);
                    }
                }
                else
                {
                    CreateShapefile(strPath, strFilename, pApp);
                }
            }

            catch (Exception ex)
            {
                // This also catches errors that CreateShapefile does not handle itself, such as a
                // failed spatial reference setup or a directory that cannot be opened as a
                // workspace.
                MessageBox.Show("Das Shapefile konnte nicht erstellt werden!\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Builds a point feature class with an OID field, a Shape field and 19 attribute fields,
        /// so 21 fields in all. It asks the user for a coordinate system, replaces any existing
        /// shapefile of the same name in strPath and adds the result as a layer to the active map.
        /// strPath must end with a directory separator, because the file names are built by
        /// concatenation.
        /// </summary>
        public void CreateShapefile(string strPath, string strFilename, IApplication pApp)
        {
            IFields pFields = new ESRI.ArcGIS.Geodatabase.FieldsClass();
            IFieldsEdit pFieldsEdit = (IFieldsEdit)pFields;

            IField pField = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit = (IFieldEdit)pField;
            // The object ID field is added first, before the geometry field and the attributes.
            pFieldEdit.Name_2 = "OID";
            pFieldEdit.Type_2 = esriFieldType.esriFieldTypeOID;
            pFieldsEdit.AddField(pField);

            // set up geometry definition.
            IGeometryDef pGeomDef = new ESRI.ArcGIS.Geodatabase.GeometryDefClass();
            IGeometryDefEdit pGeomDefEdit = (IGeometryDefEdit)pGeomDef;
            // Every feature in the new class is a single point.
            pGeomDefEdit.GeometryType_2 = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint;

            ISpatialReferenceFactory pSpatialReferenceFactory = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
            ISpatialReference pSpatialReference = null;


            // Koordinatensystem auswählen
            frmCreateNewShapefile fKoordSys = new frmCreateNewShapefile();
            // The dialog is modal, so iKoordSys is read only after the user has closed it.
            fKoordSys.ShowDialog();

            // Only the value 1 selects the GK branch; any other value, including the one left when
            // the dialog is closed without a choice, falls through to UTM.
            if(fKoordSys.iKoordSys == 1) // GK
            {
                pSpatialReference = pSpatialReferenceFactory.CreateProjectedCoordinateSystem(31467);
            }
            else // UTM
            {
                pSpatialReference = pSpatialReferenceFactory.CreateProjectedCoordinateSystem(25832);
            }
            // The form is disposed only after iKoordSys has been read.
            fKoordSys.Dispose();

            // High resolution und Default Tolerances
            ISpatialReferenceResolution pSpatialReferenceResolution = (ISpatialReferenceResolution)pSpatialReference;
            // Resolution and tolerance are set on the spatial reference object before it is
            // attached to the geometry definition below, with the resolution set first and the
            // tolerance after it.
            pSpatialReferenceResolution.ConstructFromHorizon();
            ISpatialReferenceTolerance pSpatialReferenceTolerance = (ISpatialReferenceTolerance)pSpatialReference;
            pSpatialReferenceTolerance.SetDefaultXYTolerance();

            // The Shape field gets its point type and coordinate system from this geometry
            // definition.
            pGeomDefEdit.SpatialReference_2 = pSpatialReference;

            // add a Geometry field. 
            IField pField2 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit2 = (IFieldEdit)pField2;
            pFieldEdit2.Name_2 = "Shape";
            pFieldEdit2.Type_2 = esriFieldType.esriFieldTypeGeometry;
            pFieldEdit2.GeometryDef_2 = pGeomDef;
            pFieldsEdit.AddField(pField2);

            // Weitere Felder aus Tierartenerfassung-DS-2010
            IField pField3 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit3 = (IFieldEdit)pField3;
            // The coordinates are also kept as plain double attributes next to the geometry;
            // nothing in this method fills them.
            pFieldEdit3.Name_2 = "X_COORD";
            pFieldEdit3.Type_2 = esriFieldType.esriFieldTypeDouble;
            pFieldsEdit.AddField(pField3);

            IField pField4 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit4 = (IFieldEdit)pField4;
            pFieldEdit4.Name_2 = "Y_COORD";
            pFieldEdit4.Type_2 = esriFieldType.esriFieldTypeDouble;
            pFieldsEdit.AddField(pField4);

            IField pField5 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit5 = (IFieldEdit)pField5;
            pFieldEdit5.Name_2 = "EURING";
            pFieldEdit5.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField5);

            IField pField6 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit6 = (IFieldEdit)pField6;
            pFieldEdit6.Name_2 = "ART_D";
            pFieldEdit6.Type_2 = esriFieldType.esriFieldTypeString;
            // The string lengths set here limit the stored text; field names must stay within the
            // dBASE limit of 10 characters, which EINZELMELD and WEITERGABE already reach.
            pFieldEdit6.Length_2 = 40;
            pFieldsEdit.AddField(pField6);

            IField pField7 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit7 = (IFieldEdit)pField7;
            pFieldEdit7.Name_2 = "ART_L";
            pFieldEdit7.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit7.Length_2 = 40;
            pFieldsEdit.AddField(pField7);

            IField pField8 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit8 = (IFieldEdit)pField8;
            pFieldEdit8.Name_2 = "ART_K";
            pFieldEdit8.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit8.Length_2 = 3;
            pFieldsEdit.AddField(pField8);

            IField pField9 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit9 = (IFieldEdit)pField9;
            pFieldEdit9.Name_2 = "Anzahl";
            pFieldEdit9.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField9);

            IField pField10 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit10 = (IFieldEdit)pField10;
            pFieldEdit10.Name_2 = "STATUS";
            pFieldEdit10.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit10.Length_2 = 6;
            pFieldsEdit.AddField(pField10);

            IField pField11 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit11 = (IFieldEdit)pField11;
            pFieldEdit11.Name_2 = "KOLONIE";
            pFieldEdit11.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField11);

            IField pField12 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit12 = (IFieldEdit)pField12;
            pFieldEdit12.Name_2 = "JAHR";
            pFieldEdit12.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField12);

            IField pField13 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit13 = (IFieldEdit)pField13;
            pFieldEdit13.Name_2 = "ZEITRAUM";
            pFieldEdit13.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit13.Length_2 = 64;
            pFieldsEdit.AddField(pField13);

            IField pField14 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit14 = (IFieldEdit)pField14;
            pFieldEdit14.Name_2 = "METHODE";
            pFieldEdit14.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit14.Length_2 = 30;
            pFieldsEdit.AddField(pField14);

            IField pField15 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit15 = (IFieldEdit)pField15;
            pFieldEdit15.Name_2 = "MELDERNR";
            pFieldEdit15.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit15.Length_2 = 5;
            pFieldsEdit.AddField(pField15);

            IField pField16 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit16 = (IFieldEdit)pField16;
            pFieldEdit16.Name_2 = "BEMERKUNG";
            pFieldEdit16.Type_2 = esriFieldType.esriFieldTypeString;
            pFieldEdit16.Length_2 = 64;
            pFieldsEdit.AddField(pField16);

            IField pField17 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit17 = (IFieldEdit)pField17;
            pFieldEdit17.Name_2 = "RL";
            pFieldEdit17.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField17);

            IField pField18 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit18 = (IFieldEdit)pField18;
            pFieldEdit18.Name_2 = "ALLEARTEN";
            pFieldEdit18.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField18);

            IField pField19 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit19 = (IFieldEdit)pField19;
            pFieldEdit19.Name_2 = "EINZELMELD";
            pFieldEdit19.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField19);

            IField pField20 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit20 = (IFieldEdit)pField20;
            pFieldEdit20.Name_2 = "WEITERGABE";
            pFieldEdit20.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField20);

            IField pField21 = new ESRI.ArcGIS.Geodatabase.FieldClass();
            IFieldEdit pFieldEdit21 = (IFieldEdit)pField21;
            pFieldEdit21.Name_2 = "AUFTRAG";
            pFieldEdit21.Type_2 = esriFieldType.esriFieldTypeInteger;
            pFieldsEdit.AddField(pField21);
            
            // Workspace
            IFeatureWorkspace pFeatureWorkspace;
            // The workspace is opened outside the inner try, so a failure here goes to the catch
            // in NewShapefile instead of the local one.
            IWorkspaceFactory pWorkspaceFactory = new ESRI.ArcGIS.DataSourcesFile.ShapefileWorkspaceFactoryClass();
            pFeatureWorkspace = (IFeatureWorkspace)pWorkspaceFactory.OpenFromFile(strPath, 0);

            // Only the .shp, .dbf, .prj and .shx files are removed, so CreateFeatureClass does not
            // meet a feature class that already exists. File.Delete does not throw when one of
            // them is missing.
            try
            {
                // falls noch vorhanden, die Files löschen
                System.IO.File.Delete(strPath + strFilename + ".shp");
                System.IO.File.Delete(strPath + strFilename + ".dbf");
                System.IO.File.Delete(strPath + strFilename + ".prj");
                System.IO.File.Delete(strPath + strFilename + ".shx");

                IFeatureClass pFeatureClass;
                // The shape field name passed here must match the "Shape" field defined above, and
                // the feature class name is the file name without its extension.
                pFeatureClass = pFeatureWorkspace.CreateFeatureClass(strFilename, pFields, null, null, ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTSimple, "Shape", "");

                IMxDocument pMxDocument = (IMxDocument)pApp.Document;
                IMap pMap = pMxDocument.FocusMap;
                IFeatureLayer pFeatureLayer = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                pFeatureLayer.FeatureClass = pFeatureClass;
                // The layer takes its display name from the new feature class's alias name.
                pFeatureLayer.Name = pFeatureLayer.FeatureClass.AliasName;
                // The layer is added to the focus map, the data frame that is active in the
                // document.
                pMap.AddLayer(pFeatureLayer);

                return;
            }
            catch (Exception ex)
            {
                // A failed delete or create ends here with a message, and the map is left
                // unchanged.
                MessageBox.Show("Das Shapefile konnte nicht erstellt werden!\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
    }

    /// <summary>
    /// An ArcMap toolbar that groups six commands under one caption and registers itself in the
    /// ArcMap command bar category when the assembly is registered for COM.
    /// </summary>
    [Guid("7f4f762d-301f-43ee-9ed1-333a9e2c19b8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FIS_N_Tierartenerfassung2010.barTierartenerfassungToolbar")]
    public sealed class barTierartenerfassungToolbar : BaseToolbar
    {
        #region COM Registration Function(s)
        /// <summary>
        /// Runs when the assembly is registered for COM and forwards the type to the category
        /// registration below.
        /// </summary>
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        /// <summary>
        /// Runs when the assembly is unregistered for COM and removes the category entry again.
        /// </summary>
        [ComUnregisterFunction()]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The tripled braces give one literal brace on each side of the GUID, so for this
            // class the key becomes
            // HKEY_CLASSES_ROOT\CLSID\{7f4f762d-301f-43ee-9ed1-333a9e2c19b8}.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            // Adds the class key to the ArcMap command bar category, so ArcMap lists the toolbar.
            MxCommandBars.Register(regKey);
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Unregister(regKey);
        }
        #endregion

        public barTierartenerfassungToolbar()
        {
            // Items are added by ProgID in this order, which is also their order on the toolbar;
            // each ProgID must match a registered command.
            AddItem("FIS_N_Tierartenerfassung2010.cmdTierartenerfassung");
            AddItem("FIS_N_Tierartenerfassung2010.cmdThema");
            AddItem("FIS_N_Tierartenerfassung2010.cmdAuswertung");
            AddItem("FIS_N_Tierartenerfassung2010.cmdArtkuerzelAdd");
            AddItem("FIS_N_Tierartenerfassung2010.cmdArtkarte");
            AddItem("FIS_N_Tierartenerfassung2010.cmdInfo");
        }

        /// <summary>
        /// The caption is the title shown for the toolbar in ArcMap.
        /// </summary>
        public override string Caption
        {
            get { return "Tierarten-Erfassung"; }
        }

        /// <summary>
        /// The name is the fixed identifier of the toolbar, separate from its displayed caption.
        /// </summary>
        public override string Name
        {
            get
            {
                return "barTierartenerfassungToolbar";
            }
        }
    }
}
