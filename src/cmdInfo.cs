using System;
using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Command that shows what the toolbar does and the version of the add-in.
    /// </summary>
    [Guid("980286b6-78ab-4596-98da-6f620c7e4dcd")]
    [ProgId("FIS_N_Tierartenerfassung2010.cmdInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class cmdInfo : BaseCommand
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

        public cmdInfo()
        {
            base.m_category = "Tierartenerfassung"; //localizable text
            base.m_caption = "Info";  //localizable text
            base.m_message = "";  //localizable text
            base.m_toolTip = "Info";  //localizable text
            base.m_name = "Info";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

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
            MessageBox.Show("Tierarten-Erfassung\n\n"
                + "Erfasst Beobachtungen von Tierarten als Punkte in einem Punktlayer, "
                + "für den Datenbestand der Tierartenerfassung 2010 - 2013.\n\n"
                + "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, "Info");
        }
        #endregion
    }
}
