// Stand-in for the host program ArcMap (ArcMap.exe): one window that loads the add-in
// FIS-N_Tierartenerfassung2010.dll beside it, registers its classes, shows the registered toolbars
// and menus, a table of contents and a map panel that hands the mouse to the current tool and
// draws the points of each layer. Not the real host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ArcMap
{
    /// <summary>The map document: one focus map, the layer chosen in the table of contents and the style gallery.</summary>
    public class MxDocument : IDocument, IMxDocument
    {
        private readonly MapClass m_map = new MapClass();
        private readonly IStyleGallery m_styleGallery = new StyleGalleryClass();

        public event EventHandler ContentsUpdated;

        public MapClass Map { get { return m_map; } }
        public IMap FocusMap { get { return m_map; } }
        public IActiveView ActiveView { get { return m_map; } }
        public ILayer SelectedLayer { get; set; }
        public IStyleGallery StyleGallery { get { return m_styleGallery; } }

        public void UpdateContents()
        {
            if (ContentsUpdated != null)
                ContentsUpdated(this, EventArgs.Empty);
        }
    }

    public class MxApplication : IApplication, IMxApplication
    {
        private readonly MxDocument m_document = new MxDocument();

        public IDocument Document { get { return m_document; } }
    }

    public class HostWindow : Form
    {
        private readonly MxApplication m_application = new MxApplication();
        private readonly Type[] m_types;
        private readonly Dictionary<string, BaseCommand> m_commands = new Dictionary<string, BaseCommand>();
        private readonly List<ToolStripItem> m_items = new List<ToolStripItem>();
        private readonly ListBox m_contents = new ListBox { Dock = DockStyle.Left, Width = 180 };
        private readonly MapPanel m_mapPanel = new MapPanel { Dock = DockStyle.Fill };
        private BaseTool m_currentTool;
        private bool m_readingContents;

        /// <summary>
        /// The add-in's ComRegisterFunction methods run on every start of this window to fill the
        /// component categories in memory, whereas ArcMap reads categories that were written to the
        /// registry when the add-in was registered.
        /// </summary>
        public HostWindow(Assembly addIn)
        {
            Text = "ArcMap - Tierartenerfassung";
            ClientSize = new Size(900, 600);
            m_types = addIn.GetTypes();
            foreach (Type type in m_types)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (method.IsDefined(typeof(ComRegisterFunctionAttribute), false))
                        method.Invoke(null, new object[] { type });
                }
            }

            Controls.Add(m_mapPanel);
            Controls.Add(m_contents);
            MenuStrip menus = new MenuStrip();
            List<string> onBars = new List<string>();
            foreach (BaseCommandBar bar in Registered(MxCommandBars.Category).Select(t => (BaseCommandBar)Activator.CreateInstance(t)))
            {
                onBars.AddRange(bar.Items);
                if (bar is BaseMenu)
                {
                    ToolStripMenuItem menu = new ToolStripMenuItem(bar.Caption) { Name = bar.Name };
                    menu.DropDownItems.AddRange(bar.Items.Select(p => Item(p, new ToolStripMenuItem())).ToArray());
                    menus.Items.Add(menu);
                }
                else
                {
                    ToolStrip toolbar = new ToolStrip { Text = bar.Caption, Name = bar.Name };
                    toolbar.Items.AddRange(bar.Items.Select(p => Item(p, new ToolStripButton())).ToArray());
                    Controls.Add(toolbar);
                }
            }
            // Registered commands on no bar are offered as ArcMap's Customize dialog offers them.
            ToolStripMenuItem others = new ToolStripMenuItem("Weitere Befehle");
            foreach (Type type in Registered(MxCommands.Category))
            {
                string progId = ProgId(type);
                if (!onBars.Contains(progId))
                    others.DropDownItems.Add(Item(progId, new ToolStripMenuItem()));
            }
            menus.Items.Add(others);
            Controls.Add(menus);
            MainMenuStrip = menus;

            MxDocument document = (MxDocument)m_application.Document;
            document.Map.ContentsChanged += delegate { ReadContents(); };
            document.ContentsUpdated += delegate { ReadContents(); };
            document.Map.ViewRefreshed += delegate { m_mapPanel.Invalidate(); };
            m_contents.SelectedIndexChanged += delegate
            {
                if (!m_readingContents)
                    document.SelectedLayer = m_contents.SelectedIndex < 0 ? null : document.FocusMap.get_Layer(m_contents.SelectedIndex);
            };
            m_mapPanel.Paint += (s, e) => DrawMap(e.Graphics, document.FocusMap);
            m_mapPanel.MouseDown += (s, e) => { if (m_currentTool != null) m_currentTool.OnMouseDown(Button(e), Shift(), e.X, e.Y); };
            m_mapPanel.MouseMove += (s, e) => { if (m_currentTool != null) m_currentTool.OnMouseMove(Button(e), Shift(), e.X, e.Y); };
            m_mapPanel.MouseUp += (s, e) => { if (m_currentTool != null) m_currentTool.OnMouseUp(Button(e), Shift(), e.X, e.Y); };
            Application.Idle += OnIdle;
        }

        public MxApplication MxApplication { get { return m_application; } }

        /// <summary>The commands on the bars and in the menu of the others, each created once, by ProgID.</summary>
        public IDictionary<string, BaseCommand> Commands { get { return m_commands; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Application.Idle -= OnIdle;
            base.Dispose(disposing);
        }

        private IEnumerable<Type> Registered(ComponentCategory category)
        {
            return category.ClassIds.Select(id => m_types.FirstOrDefault(t => t.GUID == id)).Where(t => t != null);
        }

        private static string ProgId(Type type)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
            return progId == null ? null : progId.Value;
        }

        private ToolStripItem Item(string progId, ToolStripItem item)
        {
            BaseCommand command;
            if (!m_commands.TryGetValue(progId, out command))
            {
                Type type = m_types.FirstOrDefault(t => ProgId(t) == progId);
                if (type == null)
                {
                    item.Text = progId + " (fehlt)";
                    item.Enabled = false;
                    return item;
                }
                command = (BaseCommand)Activator.CreateInstance(type);
                command.OnCreate(m_application);
                m_commands.Add(progId, command);
            }
            item.Text = command.Caption;
            item.ToolTipText = command.Tooltip;
            item.Tag = command;
            item.Click += delegate
            {
                if (command is BaseTool)
                    m_currentTool = (BaseTool)command;
                command.OnClick();
            };
            m_items.Add(item);
            return item;
        }

        private void OnIdle(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in m_items)
            {
                BaseCommand command = (BaseCommand)item.Tag;
                bool enabled;
                try { enabled = command.Enabled; }
                catch (Exception) { enabled = false; }
                item.Enabled = enabled;
                if (item is ToolStripButton)
                    ((ToolStripButton)item).Checked = command == m_currentTool;
            }
        }

        private void ReadContents()
        {
            IMxDocument document = (IMxDocument)m_application.Document;
            m_readingContents = true;
            m_contents.Items.Clear();
            for (int i = 0; i < document.FocusMap.LayerCount; i++)
            {
                m_contents.Items.Add(document.FocusMap.get_Layer(i).Name);
                if (document.FocusMap.get_Layer(i) == document.SelectedLayer)
                    m_contents.SelectedIndex = i;
            }
            m_readingContents = false;
        }

        private static int Button(MouseEventArgs e)
        {
            return (e.Button == MouseButtons.Left ? 1 : 0) | (e.Button == MouseButtons.Right ? 2 : 0) | (e.Button == MouseButtons.Middle ? 4 : 0);
        }

        private static int Shift()
        {
            Keys keys = Control.ModifierKeys;
            return ((keys & Keys.Shift) != 0 ? 1 : 0) | ((keys & Keys.Control) != 0 ? 2 : 0) | ((keys & Keys.Alt) != 0 ? 4 : 0);
        }

        /// <summary>Draws the layers bottom up: each stored point that passes the definition expression.</summary>
        private void DrawMap(Graphics graphics, IMap map)
        {
            for (int i = map.LayerCount - 1; i >= 0; i--)
            {
                FeatureLayerClass layer = map.get_Layer(i) as FeatureLayerClass;
                if (layer == null || layer.FeatureClass == null)
                    continue;
                int labelField = LabelField(layer);
                IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
                for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                {
                    // Only point shapes of FeatureLayerClass layers are drawn here; other layer
                    // types and geometries are skipped, while ArcMap draws them too.
                    IPoint point = feature.Shape as IPoint;
                    Color? color = SymbolColor(layer, feature);
                    if (point == null || color == null || !layer.Matches(feature))
                        continue;
                    // Map coordinates are used directly as panel pixels with Y negated and no
                    // display transformation, unlike ArcMap, which maps them through the screen
                    // display's transformation. For example, a point at (100, -50) is drawn at
                    // pixel (100, 50).
                    float x = (float)point.X, y = (float)-point.Y;
                    using (Brush brush = new SolidBrush(color.Value))
                        graphics.FillEllipse(brush, x - 4, y - 4, 8, 8);
                    graphics.DrawEllipse(Pens.Black, x - 4, y - 4, 8, 8);
                    if (layer.SelectedIds.Contains(feature.OID))
                    {
                        using (Pen pen = new Pen(Color.Cyan, 2))
                            graphics.DrawEllipse(pen, x - 7, y - 7, 14, 14);
                    }
                    if (labelField >= 0)
                        graphics.DrawString(Convert.ToString(feature.get_Value(labelField)), Font, Brushes.Black, x + 7, y - 7);
                }
            }
        }

        /// <summary>The symbol colour of the feature's value in the renderer's field; no renderer draws all alike.</summary>
        private static Color? SymbolColor(FeatureLayerClass layer, IFeature feature)
        {
            IUniqueValueRenderer renderer = layer.Renderer as IUniqueValueRenderer;
            if (renderer == null || renderer.FieldCount == 0)
                return Color.SteelBlue;
            int field = layer.FeatureClass.Fields.FindField(renderer.get_Field(0));
            ISymbol symbol = field < 0 ? null : renderer.get_Symbol(Convert.ToString(feature.get_Value(field)));
            if (symbol == null && renderer.UseDefaultSymbol)
                symbol = renderer.DefaultSymbol;
            IMarkerSymbol marker = symbol as IMarkerSymbol;
            IRgbColor rgb = marker == null ? null : marker.Color as IRgbColor;
            return rgb == null ? (Color?)null : Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>The field that the layer's label expression ("[FIELD]") names, while it displays its labels.</summary>
        private static int LabelField(FeatureLayerClass layer)
        {
            if (!layer.DisplayAnnotation)
                return -1;
            foreach (IAnnotateLayerProperties properties in layer.AnnotationProperties)
            {
                ILabelEngineLayerProperties label = properties as ILabelEngineLayerProperties;
                if (label != null && label.Expression != null)
                    return layer.FeatureClass.Fields.FindField(label.Expression.Trim('[', ']'));
            }
            return -1;
        }

        private class MapPanel : Panel
        {
            public MapPanel()
            {
                DoubleBuffered = true;
                BackColor = Color.White;
            }
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            string addIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FIS-N_Tierartenerfassung2010.dll");
            Application.Run(new HostWindow(Assembly.LoadFrom(addIn)));
        }
    }
}
