/*
 * Replaces the labeling of the selected layer in ArcMap with a single label class that shows each
 * feature's ART_K value. OnCreate stores the application and enables the command only when the
 * host is ArcMap. OnClick reads that stored application and needs a point or other geo feature
 * layer to be selected.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
  // ================================================================
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FIS_N_Tierartenerfassung2010.cmdArtkuerzelAdd")]
  [Guid("622c2db8-7295-43c1-9ff4-cc6ab8ed5480")]
  // ================================================================
  public sealed class cmdArtkuerzelAdd : BaseCommand
  {
    #region Private Daten
    /// <summary>
    /// Set in OnCreate and read in OnClick to reach the active document.
    /// </summary>
    private IApplication m_application;
    #endregion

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

    static void ArcGISCategoryRegistration(Type registerType)
    {
      // The doubled braces give literal braces, so a GUID g yields HKEY_CLASSES_ROOT\CLSID\{g}.
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Register(regKey);
    }

    static void ArcGISCategoryUnregistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Unregister(regKey);
    }

    #endregion

    public cmdArtkuerzelAdd()
    {
      m_category = @"Tierartenerfassung";
      m_caption = @"Artkürzel hinzufügen";
      m_message = @"Artkürzel hinzufügen";
      m_toolTip = @"Artkürzel hinzufügen";
      m_name = @"ArtkuerzelAdd";
      try
      {
        string bitmapResourceName = GetType().Name + ".bmp";
        m_bitmap = new System.Drawing.Bitmap(GetType(), bitmapResourceName);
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

      // Hosts other than ArcMap leave the command disabled.
      if (hook is IMxApplication)
        m_enabled = true;
      else
        m_enabled = false;
    }

    public override void OnClick()
    {
      IMxDocument pDoc = (IMxDocument)m_application.Document;
      // The as-cast yields null when nothing is selected or the selected layer cannot be labeled
      // as a feature layer; the check below then warns and stops.
      IGeoFeatureLayer pGeoFeatureLayer = pDoc.SelectedLayer as IGeoFeatureLayer;
      if (pGeoFeatureLayer == null)
      {
        MessageBox.Show("Bitte prüfen Sie die Layerauswahl!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      //Eine Beschriftungsklasse mit dem Artkürzel der Feldkarten
      IAnnotateLayerPropertiesCollection pAnnoProps = pGeoFeatureLayer.AnnotationProperties;
      // Clearing first leaves exactly one label class, so repeated clicks do not stack duplicate
      // classes.
      pAnnoProps.Clear();
      ILabelEngineLayerProperties pLabelEngine = new LabelEngineLayerPropertiesClass();
      // Square brackets mark a field name, so each feature is labeled with its own ART_K value.
      pLabelEngine.Expression = "[ART_K]";
      pAnnoProps.Add((IAnnotateLayerProperties)pLabelEngine);
      // Labels stay hidden until this is on, and the refresh redraws the view so they appear at
      // once.
      pGeoFeatureLayer.DisplayAnnotation = true;
      pDoc.ActiveView.Refresh();
    }

  }
}
