// Test helpers: one session of the host window as ArcMap.exe builds it, the user's steps in it,
// and answers to the modal dialogs that the add-in opens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FIS_N_Tierartenerfassung2010;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tierartenerfassung.Tests
{
    public abstract class Sitzung : IDisposable
    {
        protected readonly HostWindow Host = new HostWindow(typeof(cmdAuswertung).Assembly);
        protected readonly Dialoge Dialoge = new Dialoge();
        protected readonly string Ordner = Path.Combine(Path.GetTempPath(), "Tierartenerfassung-" + Guid.NewGuid().ToString("N"));

        protected Sitzung()
        {
            Directory.CreateDirectory(Ordner);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Host.Dispose();
            Dialoge.Dispose();
            Directory.Delete(Ordner, true);
        }

        protected MxDocument Dokument { get { return (MxDocument)Host.MxApplication.Document; } }

        protected BaseTool Werkzeug(string name)
        {
            return (BaseTool)Host.Commands["FIS_N_Tierartenerfassung2010." + name];
        }

        /// <summary>Clicks the first toolbar button or menu item with that caption.</summary>
        protected void Klicke(string caption)
        {
            Host.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Text == caption).PerformClick();
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripMenuItem)
                {
                    foreach (ToolStripItem unterpunkt in Items(((ToolStripMenuItem)item).DropDownItems))
                        yield return unterpunkt;
                }
            }
        }

        /// <summary>Neues Thema with a file name in the session's folder; the new layer is then chosen in the table of contents.</summary>
        protected IFeatureLayer NeuesThema(string name, string koordinatensystem = "rbUTM")
        {
            Dialoge.Antworte(Dialoge.Datei(Path.Combine(Ordner, name + ".shp")), Dialoge.Klick(koordinatensystem, "cmdOK"));
            Klicke("Neues Thema");
            IFeatureLayer layer = (IFeatureLayer)Dokument.FocusMap.get_Layer(0);
            Dokument.SelectedLayer = layer;
            return layer;
        }

        protected frmTierartenerfassung Starten()
        {
            Klicke("Starten");
            return Application.OpenForms.OfType<frmTierartenerfassung>().Last();
        }

        /// <summary>Chooses the species and sets the point mode, then clicks the map with the capture tool.</summary>
        protected void Erfasse(frmTierartenerfassung form, string art, int x, int y, string werkzeug = "cmdTierartenerfassung")
        {
            ComboBox arten = Steuerelement<ComboBox>(form, "cbxArt");
            arten.SelectedIndex = arten.FindStringExact(art);
            Steuerelement<CheckBox>(form, "chkPunktsetzen").Checked = true;
            Werkzeug(werkzeug).OnMouseDown(1, 0, x, y);
            Werkzeug(werkzeug).OnMouseUp(1, 0, x, y);
        }

        protected static T Steuerelement<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static List<IFeature> Punkte(IFeatureLayer layer)
        {
            List<IFeature> punkte = new List<IFeature>();
            IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                punkte.Add(feature);
            return punkte;
        }

        protected static object Wert(IFeature feature, string feld)
        {
            return feature.get_Value(feature.Class.Fields.FindField(feld));
        }
    }

    /// <summary>
    /// Answers the modal dialogs of a session in turn, from a timer on the test's thread; a dialog
    /// beyond the answers given is cancelled, so that no test waits on one. The title and text of
    /// each message box are kept in the order shown.
    /// </summary>
    public sealed class Dialoge : IDisposable
    {
        private readonly Queue<Action<Form>> m_antworten = new Queue<Action<Form>>();
        private readonly List<Form> m_gesehen = new List<Form>();
        private readonly Timer m_timer = new Timer { Interval = 20 };

        public readonly List<string> Titel = new List<string>();
        public readonly List<string> Texte = new List<string>();

        public Dialoge()
        {
            m_timer.Tick += delegate { Beantworte(); };
            m_timer.Start();
        }

        public void Antworte(params Action<Form>[] antworten)
        {
            foreach (Action<Form> antwort in antworten)
                m_antworten.Enqueue(antwort);
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }

        private void Beantworte()
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !m_gesehen.Contains(f));
            if (dialog == null)
                return;
            m_gesehen.Add(dialog);
            string text = Feld(dialog, "msgbox_text") as string;
            if (text != null)
            {
                Titel.Add(dialog.Text);
                Texte.Add(text);
            }
            if (m_antworten.Count > 0)
                m_antworten.Dequeue()(dialog);
            else
                dialog.DialogResult = DialogResult.Cancel;
        }

        public static Action<Form> Knopf(DialogResult ergebnis)
        {
            return dialog => dialog.DialogResult = ergebnis;
        }

        public static Action<Form> Klick(params string[] namen)
        {
            return dialog =>
            {
                foreach (string name in namen)
                {
                    Control control = dialog.Controls[name];
                    if (control is RadioButton)
                        ((RadioButton)control).Checked = true;
                    else
                        ((Button)control).PerformClick();
                }
            };
        }

        /// <summary>Types the path into Mono's file dialog and presses its Open or Save button.</summary>
        public static Action<Form> Datei(string pfad)
        {
            return dialog =>
            {
                object dateiDialog = Feld(dialog, "owner");
                ((ComboBox)Feld(dateiDialog, "fileNameComboBox")).Text = pfad;
                ((Button)Feld(dateiDialog, "openSaveButton")).PerformClick();
            };
        }

        private static object Feld(object objekt, string name)
        {
            for (Type typ = objekt.GetType(); typ != null; typ = typ.BaseType)
            {
                FieldInfo feld = typ.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (feld != null)
                    return feld.GetValue(objekt);
            }
            return null;
        }
    }
}
