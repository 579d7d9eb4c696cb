using System;
using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Command that opens the species map for the selected layer.
    /// </summary>
    [Guid("cff2146b-75cb-4d9a-9f74-6ec3f277cb97")]
    [ProgId("FIS_N_Tierartenerfassung2010.cmdArtkarte")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class cmdArtkarte : BaseCommand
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

        private IApplication m_application;

        public cmdArtkarte()
        {
            base.m_category = "Tierartenerfassung"; //localizable text
            base.m_caption = "Artkarte";  //localizable text
            base.m_message = "";  //localizable text
            base.m_toolTip = "Artkarte";  //localizable text
            base.m_name = "Artkarte";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            try
            {
                string bitmapResourceName = base.GetType().Name + ".bmp";
                base.m_bitmap = new Bitmap(base.GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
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
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            IMxDocument pDoc = m_application.Document as IMxDocument;
            IFeatureLayer pFeatLyr = pDoc.SelectedLayer as IFeatureLayer;
            if (pFeatLyr == null)
            {
                MessageBox.Show("Bitte prüfen Sie die Layerauswahl!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmArtkarte pArtkarte = new frmArtkarte();
            pArtkarte.pFeatureLayer = pFeatLyr;
            pArtkarte.pMxDoc = pDoc;
            pArtkarte.pApp = m_application;
            pArtkarte.Show();
        }
        #endregion
    }
}
