using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FIS_N_Tierartenerfassung2010
{
  // ================================================================
  [Guid("e8a2c76c-e269-45a6-ae8f-32f868071557")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FIS_N_Tierartenerfassung2010.cmdErfassung")]
  // ================================================================
  public sealed class cmdErfassung : BaseTool
  {
    #region Private Variablen

    private frmTierartenerfassung pTierartenerfassung;
    private IHookHelper m_hookHelper = null;
    private IPoint m_pPoint;
    private bool m_bIsMouseDown = false;
    private INewEnvelopeFeedback m_pFeedbackEnv;
    private System.Data.DataTable source;

    //12.03.2012 Property um auf Application Objekt zugreifen zu können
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
      // The doubled braces put the GUID in literal braces, giving the CLSID key form that the
      // ArcMap command category registration expects.
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Register(regKey);
    }

    static void ArcGISCategoryUnregistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Unregister(regKey);
    }

    #endregion

    public cmdErfassung()
    {
      //17.03.2012 m_name ist wichtig, ansonsten kann das Command nicht gefunden werden
      m_hookHelper = null;
      m_category = "Tierartenerfassung";
      m_caption = "Erfassung";
      m_message = "Tierartenerfassung";
      m_toolTip = "Tierartenerfassung";
      m_name = "Erfassung";
      try
      {
        // The toolbar image is an embedded resource named after the class, e.g.
        // "cmdErfassung.bmp"; if it is missing the tool works without an icon.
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
      //12.03.2012 Hook ist kein MxApplication!
      m_application = (IApplication)hook;
          
      // The tool is only enabled inside the map application; in other hosts it stays disabled.
      if (hook is IMxApplication)
        m_enabled = true;
      else
        m_enabled = false;
    }

    #region ConnectionString Prüfung

    //17.01.2012 Wird gebraucht um zu überprüfen ob wirklich ein Eintrag im ContentsView ausgewählt ist. Sonst gibt es Fehler. 

    public override bool Enabled
    {
      get
      {
        // Throws if called before OnCreate has stored the application hook.
        IMxDocument pDoc = (IMxDocument)m_application.Document;

        // Returns true as soon as the focus map holds any layer; the layer type and the contents
        // selection are not checked.
        if (pDoc.FocusMap.LayerCount > 0)
          return true;
        else
          return false;
      }
    }

    #endregion

    #region onClick / ButtonCode

    // In der Funktion onClick wird das erstellte Formular erstellt.
    // Dieses Formular beinhaltet alle Eingabefelder die erstellt werden müssen.
    public override void OnClick()
    {
      //Enthält die Erfassungsnummern (benötigt ein DataTable, deswegen source)
      if (source == null || source.Rows.Count == 0)
      {
        // The species table is loaded only once per tool instance; later clicks reuse the filled
        // table and only open a new form, and load an empty one again.
        source = new System.Data.DataTable();
        Csharp_Access_Datenbank();
      }

      // Each click opens a new form instance; the mouse handlers use only the most recent one.
      pTierartenerfassung = new frmTierartenerfassung(source);

      //Aktiviert das Formular  
      pTierartenerfassung.Show();
    }

    public void Csharp_Access_Datenbank()
    {
      //Hier wird die verbindung zur Access Datenbank hergestellt 
      //in der die Liste ist, aus der die Vögel entnommen werden.
      //Ist die Datenbank nicht am gefundenen Ort muss der Pfad nachgeholt werden indem die Datei neu gesucht wird.
      try
      {
        //Variablen
        System.Data.OleDb.OleDbConnection conn;
        string sql;
        System.Data.OleDb.OleDbDataAdapter da;

        // The default path is fixed; if opening or reading fails, the catch asks the user for the
        // file instead.
        conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + @"C:\Program Files (x86)\Tierarten-Erfassung\Tierartenerfassung.mdb");
        // using schließt die Verbindung auch, wenn nach Open ein Fehler auftritt.
        using (conn)
        {
          conn.Open();

          sql = "SELECT ART_D, ART_L, ART_K, EURING FROM voe_voegel";
          da = new System.Data.OleDb.OleDbDataAdapter(sql, conn);

          da.Fill(source);

          conn.Close();
        }
      }
      catch (Exception)
      {
        //Fehlermeldung, falls wirklich noch falscher Pfad eingegeben wird.
        MessageBox.Show("Die Datenbank Tierartenerfassung.mdb konnte nicht gefunden werden!");

        // If the user cancels, source stays empty, and the next click asks for the database
        // again.
        OpenFileDialog DlgDatei = new OpenFileDialog();
        DlgDatei.Filter = "Datenbank (*.mdb)|*.mdb";

        // Errors from the chosen file are not caught here and propagate to OnClick.
        if (DlgDatei.ShowDialog() == DialogResult.OK)
        {
          System.Data.OleDb.OleDbConnection conn;
          string sql;
          System.Data.OleDb.OleDbDataAdapter da;

          conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + DlgDatei.FileName);
          using (conn)
          {
            conn.Open();

            sql = "SELECT ART_D, ART_L, ART_K, EURING FROM voe_voegel";
            da = new System.Data.OleDb.OleDbDataAdapter(sql, conn);

            da.Fill(source);

            conn.Close();
          }
        }
      }
    }

    #endregion

    #region MouseEvent

    //9.1.2012 Wenn man nun in der Karte arbeitet, wird in Abhängigkeit des
    //Cehckbox Status um in selections- oder im punktsetzmodus zu wechseln,
    //unterschiedliche Routinen aufgerufen.

    public override void OnMouseDown(int Button, int Shift, int X, int Y)
    {
      try
      {
        //25.01.2012 Wenn man versucht mit dem Arbeitswerkzeug zu arbeiten bei dem kein
        //passender Layer ausgewählt ist (zb. beim Polygon-Werkzeug keinen Punktlayer, beim 
        //Punkt-Werkzeug keinen Linien- oder Flächenlayer...) wird der Versuch mit einer Fehlermeldung
        //abgebrochen. 

        //12.03.2012 Dokument vom Application Objekt holen, da Hook ja nicht MxApplication unterstützt.
        //Besser wäre nicht statisch auf den Focusmap etc. eines Documents zu greifen, sondern via rekursive Anfrage
        //über SelectedDataFrames der Inhaltstabelle Layer zu ermitteln.

        IMxDocument pDoc = (IMxDocument)m_application.Document;
        IFeatureLayer pLayer = (IFeatureLayer)pDoc.SelectedLayer;

        // pTierartenerfassung is only set by OnClick, so a map click before the form was opened
        // throws here and lands in the catch below, which shows the point layer hint.
        if (pTierartenerfassung.bPunktsetzen == true)
        {
          IFeatureClass pFeatureClass = pLayer.FeatureClass;

          if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPoint)
          {
            MessageBox.Show("Der Ziellayer ist kein Punktlayer!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
          }

          IPoint pNewPoint = pDoc.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);

          //Hier kommt die Erfassung in der Tabelle zum setzen der Punkte
          IFeature pNewFeature = pFeatureClass.CreateFeature();
          pNewFeature.Shape = pNewPoint;

          // Field indexes are positional: the target point class must have its fields in exactly
          // this order, from index 2 upwards, or values land in the wrong columns or the write
          // fails.
          pNewFeature.set_Value(2, pNewFeature.Extent.XMin);
          pNewFeature.set_Value(3, pNewFeature.Extent.YMin);

          // Anzahl,Datum,Lage,Nestund Objektnummer     

          pNewFeature.set_Value(4, pTierartenerfassung.strAnzahl);

          //Euring
          pNewFeature.set_Value(5, pTierartenerfassung.strEuring);
          //Artkürzel
          pNewFeature.set_Value(6, pTierartenerfassung.strArt_D);
          pNewFeature.set_Value(7, pTierartenerfassung.strArt_L);
          pNewFeature.set_Value(8, pTierartenerfassung.strArt_K);

          pNewFeature.set_Value(9, pTierartenerfassung.strJahr);
          pNewFeature.set_Value(10, pTierartenerfassung.strMeldeNr);
          pNewFeature.set_Value(11, pTierartenerfassung.strErfassungsmethode);
          
          ////Bemerkung
          pNewFeature.set_Value(12, pTierartenerfassung.strBemerkung);

          //Der Status wird aus der Auswahlliste ausgepflückt
          pNewFeature.set_Value(13, pTierartenerfassung.strStatus);

          // Convert.ToInt32 throws on an empty or non-numeric count; the exception is caught below
          // and reported with its message, and the feature created above is never stored.
          if (Convert.ToInt32(pTierartenerfassung.strAnzahl) > 1)
          {
            if (MessageBox.Show("Die Anzahl kann nur in Kolonien mehr als 1 betragen! Ist das eine Brutkolonie?", "Einzelbrutplatz oder Kolonie", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              // Index 14 marks a breeding colony; it is true only when the count is above 1 and
              // the user answers Yes.
              pNewFeature.set_Value(14, true);
            }
            else
            {
              pNewFeature.set_Value(14, false);
            }
            //Die allgemeine Anzahl selbst troz Popup auf 1 zurücksetzen
            pTierartenerfassung.numAnzahl.Value = 1;
          }
          else
          {
            pNewFeature.set_Value(14, false);
          }

          //Bearbeiter
          pNewFeature.set_Value(15, pTierartenerfassung.strBeobacht);

          //Globale Variablen für SQL-Bedingung
          pNewFeature.set_Value(16, pTierartenerfassung.bAlleRLArten);

          pNewFeature.set_Value(17, pTierartenerfassung.bAlleArten);

          //Checkboxen aus dem Formular bestimmen
          pNewFeature.set_Value(18, pTierartenerfassung.bEinzelmeldung);
          pNewFeature.set_Value(19, pTierartenerfassung.bWeitergabe);
          pNewFeature.set_Value(20, pTierartenerfassung.bBehoerdenauftrag);
          
          // Nothing is written to the layer until Store runs; any earlier exception leaves the
          // created feature unsaved.
          pNewFeature.Store();

          pDoc.ActiveView.Refresh();
        }

        //Der Allgemeine Ablauf der Selektierung wird mit MouseDown ausgeführt
        if (pTierartenerfassung.bSelektieren == true)
        {
          //17.03.2012
          //Änderung auf die neuen dotnet-only Schnittstellen IMxDocument, IActiveView
          IActiveView pActiveView;
          pActiveView = (IActiveView)pDoc.FocusMap;

          // The press position is kept as the start of a drag box and, if the mouse never moves,
          // as the click point for OnMouseUp.
          m_pPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
          m_bIsMouseDown = true;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(null, "Bitte Selektieren Sie einen Punktlayer bevor Sie mit der Erfassung beginnen.\n" + ex.Message, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning) ;
      }
    }

    public override void OnMouseMove(int Button, int Shift, int X, int Y)
    {
      // The box feedback is created lazily on the first move, so a plain click leaves
      // m_pFeedbackEnv null and OnMouseUp selects by point instead of by envelope.
      if (m_bIsMouseDown == true)
      {
        //17.03.2012
        IMxDocument pDoc = (IMxDocument)m_application.Document;
        IFeatureLayer pLayer = (IFeatureLayer)pDoc.SelectedLayer;
        IActiveView pActiveView = (IActiveView)pDoc.FocusMap;

        if (m_pFeedbackEnv == null)
        {
          m_pFeedbackEnv = new NewEnvelopeFeedback();
          m_pFeedbackEnv.Display = pActiveView.ScreenDisplay;
          m_pFeedbackEnv.Start(m_pPoint);
        }
        // m_pPoint is overwritten while dragging, so after a drag it holds the last cursor
        // position, not the press position.
        m_pPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
        m_pFeedbackEnv.MoveTo(m_pPoint);
      }
    }

    public override void OnMouseUp(int Button, int Shift, int X, int Y)
    {
      try
      {
        if (pTierartenerfassung.bSelektieren == true)
        {
          //17.03.2012
          IEnvelope pEnvelope;

          //FeatureSelection vorbereiten
          IMxDocument pDoc = (IMxDocument)m_application.Document;
          IFeatureLayer pFeatureLayer = (IFeatureLayer)pDoc.SelectedLayer;
          IFeatureSelection pFS = (IFeatureSelection)pFeatureLayer;  //Feature Selection
          ISpatialFilter pSpatialFilter = new SpatialFilterClass();
          pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;


          //Prüfung, ob Selektierer auf einen Punktlayer angewendet wird.
          IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;

          if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPoint)
          {
            MessageBox.Show("Der Ziellayer ist kein Punktlayer");
            m_pFeedbackEnv = null;
            m_bIsMouseDown = false;
            return;
          }

          IActiveView pActiveView;
          pActiveView = (IActiveView)pDoc.FocusMap;

          // Refreshing the selection phase before and after the query redraws both the old and the
          // new selection highlight.
          pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

          //wenn MouseDown und MouseUp identisch (also geklickt und nicht gezogen wird)
          pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
          // A non-null feedback object means the mouse was dragged; Stop returns the drawn box and
          // ends the rubber band.
          if (m_pFeedbackEnv != null)
          {
            pEnvelope = m_pFeedbackEnv.Stop();
            pSpatialFilter.Geometry = pEnvelope;
          }
          else
          {
            // Ein Klick selektiert bis 3 Punkt (etwa 4 Pixel) um den Klickpunkt herum
            pEnvelope = m_pPoint.Envelope;
            double dTolerance = pActiveView.ScreenDisplay.DisplayTransformation.FromPoints(3);
            pEnvelope.Expand(dTolerance, dTolerance, false);
            pSpatialFilter.Geometry = pEnvelope;
          }

          // Shift value 1 is the Shift key alone: the hits are added to the current selection; any
          // other state replaces it.
          if (Shift == 1)
          {
            pFS.SelectFeatures(pSpatialFilter, esriSelectionResultEnum.esriSelectionResultAdd, false);
          }
          else
          {
            pFS.SelectFeatures(pSpatialFilter, esriSelectionResultEnum.esriSelectionResultNew, false);
          }

          pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

          IMap pMap = pDoc.FocusMap;

          // The form receives the layer, selection and document so it can act on the selected
          // points; these are refreshed after every selection.
          pTierartenerfassung.pFeatureLayer = pFeatureLayer;
          pTierartenerfassung.pFS = pFS;
          pTierartenerfassung.pSelection = pActiveView.Selection;
          pTierartenerfassung.pEnumFeature = (IEnumFeature)pMap.FeatureSelection;
          pTierartenerfassung.pMxDoc = pDoc;

          // Resetting here, and in the catch, makes the next press start a new box rather than
          // continue the old feedback.
          m_pFeedbackEnv = null;
          m_bIsMouseDown = false;
        }
      }
      catch (Exception)
      {
        MessageBox.Show(null, "Bitte Selektieren Sie einen Punktlayer bevor Sie mit der Erfassung beginnen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // On failure the drag state is cleared as well, so a later mouse move does not reuse a
        // stale feedback object.
        m_pFeedbackEnv = null;
        m_bIsMouseDown = false;
      }
    }
    #endregion
  }

  // ================================================================
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FIS_N_Tierartenerfassung2010.cmdArtkuerzelRemove")]
  [Guid("e56d5175-7905-4999-8eb2-84216c17ec2c")]
  // ================================================================
  public sealed class cmdArtkuerzelRemove : BaseCommand
  {
    #region Private Daten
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
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Register(regKey);
    }

    static void ArcGISCategoryUnregistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      MxCommands.Unregister(regKey);
    }

    #endregion

    public cmdArtkuerzelRemove()
    {
      //12.06.2012 wichtig in der mxd-Datei wird so ein Command gespeichert und dort die m_caption hinterlegt.
      //m_caption wird in der mxd-Datei gespeichert, beim Konstruktor des Projekts aufgerufen und eventuell mit neuen Werten überschrieben!
      m_category = @"Tierartenerfassung";
      m_caption = @"Artkürzel entfernen";
      m_message = @"Artkürzel entfernen";
      m_toolTip = @"Artkürzel entfernen";
      m_name = @"ArtkuerzelRemove";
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

      // With as, a non-IApplication hook leaves m_application null without an exception.
      m_application = hook as IApplication;

      if (hook is IMxApplication)
        m_enabled = true;
      else
        m_enabled = false;
    }

    public override void OnClick()
    {
      IMxDocument pDoc = (IMxDocument)m_application.Document;
      IGeoFeatureLayer pGeoFeatureLayer = pDoc.SelectedLayer as IGeoFeatureLayer;
      if (pGeoFeatureLayer == null)
      {
        MessageBox.Show("Bitte prüfen Sie die Layerauswahl!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      pGeoFeatureLayer.DisplayAnnotation = false;
      pDoc.ActiveView.Refresh();
    }

  }
}
