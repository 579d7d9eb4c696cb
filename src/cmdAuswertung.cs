/*
 * Adds an ArcMap command that totals a count per group over every feature of the layer selected in
 * the table of contents. The feature cursor is read once, grouping by the text of field 5 and
 * summing field 8. The totals are handed to frmAuswertung as two parallel lists, and that window
 * is then shown. The registration methods list the class in the ArcMap command category so it can
 * be placed on toolbars and menus.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using System.Collections.Generic;

namespace FIS_N_Tierartenerfassung2010
{
    /// <summary>
    /// Registration builds the CLSID key from this GUID, so changing it makes ArcMap treat the
    /// command as a new one.
    /// </summary>
    [Guid("cd902b63-8611-4f31-86ee-37ae720a4eb8")]
    [ProgId("FIS_N_Tierartenerfassung2010.cmdAuswertung")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class cmdAuswertung : BaseCommand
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
            // Doubled braces become literal braces, giving
            // HKEY_CLASSES_ROOT\CLSID\{cd902b63-8611-4f31-86ee-37ae720a4eb8}.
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

        /// <summary>
        /// Set in OnCreate. It stays null if the hook is not an IApplication, and OnClick then
        /// fails into its warning.
        /// </summary>
        private IApplication m_application;

        public cmdAuswertung()
        {
            base.m_category = "Tierartenerfassung"; //localizable text
            base.m_caption = "Auswertung";  //localizable text
            base.m_message = "";  //localizable text
            base.m_toolTip = "Auswertung";  //localizable text
            base.m_name = "Auswertung";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            try
            {
                // The icon is an embedded resource named after the class, "cmdAuswertung.bmp". If
                // it is missing, the error is only traced and the command has no icon.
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
            // With a null hook, m_application stays null and the enabled state is left unchanged.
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
            try
            {
                //Data declaration
                IMxDocument pDoc;
                IFeatureClass pFeatClass;
                IFeatureCursor pFeatCursor;
                IFeature pFeature;
                IFeatureLayer pFeatLyr;

                pDoc = m_application.Document as IMxDocument;
                // Throws if no layer is selected or the selection is not a feature layer. The
                // catch below handles both.
                pFeatLyr = (IFeatureLayer)pDoc.SelectedLayer;

                pFeatClass = pFeatLyr.FeatureClass;
                // A null filter returns every feature. A non-recycling cursor gives a separate
                // object for each feature.
                pFeatCursor = pFeatClass.Search(null, false);
                pFeature = pFeatCursor.NextFeature();
                // Entry i of strAuswertung names a group, and iAuswertung[i] holds that group's
                // running total. Example: features (A,2), (B,1), (A,3) give [A,B] and [5,1].
                List<int> iAuswertung = new List<int>();
                List<string> strAuswertung = new List<string>();
                while (pFeature != null)
                {
                    if (strAuswertung.Contains(pFeature.get_Value(5).ToString()))
                    {
                        // The unboxing cast needs a boxed Int32. A null or non-integer field value
                        // throws and aborts the whole evaluation.
                        int iCounter = (int)pFeature.get_Value(8);
                        iAuswertung[strAuswertung.IndexOf(pFeature.get_Value(5).ToString())] += iCounter;
                    }
                    else
                    {
                        strAuswertung.Add(pFeature.get_Value(5).ToString());
                        int iCounter = (int)pFeature.get_Value(8);
                        iAuswertung.Add(iCounter);
                    }
                    pFeature = pFeatCursor.NextFeature();
                }
                // Releases the cursor's COM object before the form is shown.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatCursor);
                frmAuswertung pAuswertung = new frmAuswertung();
                pAuswertung.strAuswertung = strAuswertung;
                pAuswertung.iAuswertung = iAuswertung;
                // Non-modal, so the map stays usable while the results are open.
                pAuswertung.Show();
            }
            catch (Exception)
            {
                // Every failure shows this same hint, and no partial totals are shown.
                MessageBox.Show("Bitte prüfen Sie die Layerauswahl!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
