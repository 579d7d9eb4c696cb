// Stand-in for the ArcObjects mapping library (ESRI.ArcGIS.Carto): feature layers with their
// selection, definition expression, renderer and labels, and the map with its view, in memory.
// Only what the add-in calls, plus the reads the host window needs. Not the real library.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase { esriViewNone = 0, esriViewBackground = 1, esriViewGeography = 2, esriViewGeoSelection = 4 }

    /// <summary>
    /// esriSelectionResultSubtract and esriSelectionResultAnd of ArcObjects are missing from this
    /// stub.
    /// </summary>
    public enum esriSelectionResultEnum { esriSelectionResultNew = 0, esriSelectionResultAdd = 1, esriSelectionResultXOR = 4 }

    public interface ILayer
    {
        string Name { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IFeatureRenderer { }

    public interface IAnnotateLayerProperties { }

    public interface IAnnotateLayerPropertiesCollection : IEnumerable<IAnnotateLayerProperties>
    {
        void Clear();
        void Add(IAnnotateLayerProperties Item);
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
        IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }
        bool DisplayAnnotation { get; set; }
    }

    public interface IFeatureLayerDefinition2
    {
        string DefinitionExpression { get; set; }
    }

    public interface IFeatureSelection
    {
        void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne);
    }

    public class FeatureLayerClass : IGeoFeatureLayer, IFeatureLayerDefinition2, IFeatureSelection
    {
        private static readonly Regex s_expression = new Regex(@"^\s*(\w+)\s*=\s*'((?:[^']|'')*)'\s*$");
        private readonly HashSet<int> m_selection = new HashSet<int>();

        public FeatureLayerClass()
        {
            DefinitionExpression = "";
            AnnotationProperties = new AnnotateLayerPropertiesCollectionClass();
        }

        public string Name { get; set; }
        public IFeatureClass FeatureClass { get; set; }
        public IFeatureRenderer Renderer { get; set; }
        public IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }
        public bool DisplayAnnotation { get; set; }
        public string DefinitionExpression { get; set; }

        /// <summary>The object ids of the selected features.</summary>
        public ICollection<int> SelectedIds { get { return m_selection; } }

        /// <summary>Whether the feature passes the definition expression (the form FIELD = 'value').</summary>
        public bool Matches(IFeature feature)
        {
            if (string.IsNullOrEmpty(DefinitionExpression))
                return true;
            // Only a single FIELD = 'value' comparison is understood, with '' standing for one
            // quote, so A = 'x''y' matches the value x'y. Any other expression, or an unknown
            // field, hides every feature, unlike ArcMap, which accepts a full SQL where clause.
            Match match = s_expression.Match(DefinitionExpression);
            int field = match.Success ? FeatureClass.Fields.FindField(match.Groups[1].Value) : -1;
            return field >= 0 && Convert.ToString(feature.get_Value(field)) == match.Groups[2].Value.Replace("''", "'");
        }

        public void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne)
        {
            List<int> hits = new List<int>();
            IFeatureCursor cursor = FeatureClass.Search(Filter, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                if (!Matches(feature))
                    continue;
                hits.Add(feature.OID);
                if (justOne)
                    break;
            }
            if (Method == esriSelectionResultEnum.esriSelectionResultNew)
                m_selection.Clear();
            if (Method == esriSelectionResultEnum.esriSelectionResultXOR)
                m_selection.SymmetricExceptWith(hits);
            else
                m_selection.UnionWith(hits);
        }
    }

    public interface IUniqueValueRenderer : IFeatureRenderer
    {
        int FieldCount { get; set; }
        void set_Field(int Index, string Field);
        string get_Field(int Index);
        ISymbol DefaultSymbol { get; set; }
        bool UseDefaultSymbol { get; set; }
        void AddValue(string Value, string Heading, ISymbol Symbol);
        ISymbol get_Symbol(string Value);
    }

    public class UniqueValueRendererClass : IUniqueValueRenderer
    {
        private string[] m_fields = new string[0];
        private readonly Dictionary<string, ISymbol> m_symbols = new Dictionary<string, ISymbol>();

        public int FieldCount
        {
            get { return m_fields.Length; }
            set { Array.Resize(ref m_fields, value); }
        }

        public void set_Field(int Index, string Field) { m_fields[Index] = Field; }
        public string get_Field(int Index) { return m_fields[Index]; }
        public ISymbol DefaultSymbol { get; set; }
        public bool UseDefaultSymbol { get; set; }
        /// <summary>
        /// Heading is ignored here, while ArcMap keeps it as the heading that groups the value in
        /// the table of contents.
        /// </summary>
        public void AddValue(string Value, string Heading, ISymbol Symbol) { m_symbols[Value] = Symbol; }

        public ISymbol get_Symbol(string Value)
        {
            ISymbol symbol;
            return m_symbols.TryGetValue(Value, out symbol) ? symbol : null;
        }
    }

    public interface ILabelEngineLayerProperties
    {
        string Expression { get; set; }
    }

    public class LabelEngineLayerPropertiesClass : ILabelEngineLayerProperties, IAnnotateLayerProperties
    {
        public string Expression { get; set; }
    }

    public class AnnotateLayerPropertiesCollectionClass : List<IAnnotateLayerProperties>, IAnnotateLayerPropertiesCollection { }

    public interface ISelection { }

    public interface IEnumFeature
    {
        void Reset();
        IFeature Next();
    }

    public interface IActiveView
    {
        IScreenDisplay ScreenDisplay { get; }
        ISelection Selection { get; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
    }

    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        void AddLayer(ILayer Layer);
        ISelection FeatureSelection { get; }
    }

    /// <summary>The map and its data view; the host redraws on ViewRefreshed and rereads its layers on ContentsChanged.</summary>
    public class MapClass : IMap, IActiveView
    {
        private readonly List<ILayer> m_layers = new List<ILayer>();
        private readonly IScreenDisplay m_screenDisplay = new ScreenDisplayClass();
        private readonly MapSelection m_selection;

        public MapClass() { m_selection = new MapSelection(this); }

        public event EventHandler ContentsChanged;
        public event EventHandler ViewRefreshed;

        public int LayerCount { get { return m_layers.Count; } }
        public ILayer get_Layer(int Index) { return m_layers[Index]; }

        /// <summary>As in ArcMap, a new layer goes to the top of the map.</summary>
        public void AddLayer(ILayer Layer)
        {
            m_layers.Insert(0, Layer);
            if (ContentsChanged != null)
                ContentsChanged(this, EventArgs.Empty);
            Refresh();
        }

        public ISelection FeatureSelection { get { return m_selection; } }
        public ISelection Selection { get { return m_selection; } }
        public IScreenDisplay ScreenDisplay { get { return m_screenDisplay; } }

        public void Refresh()
        {
            if (ViewRefreshed != null)
                ViewRefreshed(this, EventArgs.Empty);
        }

        /// <summary>
        /// The phase, data and envelope are ignored and the whole view is redrawn, whereas ArcMap
        /// redraws only that phase within the envelope.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope) { Refresh(); }
    }

    /// <summary>The selected features of all feature layers of a map, as read at Reset.</summary>
    internal class MapSelection : ISelection, IEnumFeature
    {
        private readonly MapClass m_map;
        private Queue<IFeature> m_features;

        internal MapSelection(MapClass map) { m_map = map; }

        public void Reset()
        {
            m_features = new Queue<IFeature>();
            for (int i = 0; i < m_map.LayerCount; i++)
            {
                FeatureLayerClass layer = m_map.get_Layer(i) as FeatureLayerClass;
                if (layer == null || layer.FeatureClass == null)
                    continue;
                IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
                for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                {
                    if (layer.SelectedIds.Contains(feature.OID))
                        m_features.Enqueue(feature);
                }
            }
        }

        public IFeature Next()
        {
            if (m_features == null)
                Reset();
            return m_features.Count > 0 ? m_features.Dequeue() : null;
        }
    }
}
