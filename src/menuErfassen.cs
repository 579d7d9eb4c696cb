using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Menu listing the start and stop tools by ProgID; the strings must match the ProgId
    /// attributes of those classes.
    /// </summary>
    [Guid("ed26e34a-873d-4f0a-be43-51ce116ad24f")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FIS_N_Tierartenerfassung2010.menuErfassen")]
    public sealed class menuErfassen : BaseMenu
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
            MxCommandBars.Register(regKey);

        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Unregister(regKey);

        }

        #endregion
        #endregion

        public menuErfassen()
        {
            AddItem("FIS_N_Tierartenerfassung2010.cmdTierartenerfassung");
            AddItem("FIS_N_Tierartenerfassung2010.cmdTierartenerfassungBeenden");
        }

        public override string Caption
        {
            get { return "Erfassen"; }
        }

        public override string Name
        {
            get { return "menuErfassen"; }
        }
    }
}
