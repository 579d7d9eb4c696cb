// Stand-in for the ArcObjects geodatabase and shapefile libraries (ESRI.ArcGIS.Geodatabase,
// ESRI.ArcGIS.DataSourcesFile, ESRI.ArcGIS.esriSystem): fields, feature classes, features, cursors
// and spatial filters kept in memory; no files are written. Only what the add-in calls. Not the
// real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID { }
}

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0,
        esriFieldTypeInteger = 1,
        esriFieldTypeSingle = 2,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7
    }

    public enum esriFeatureType { esriFTSimple = 1 }

    public enum esriSpatialRelEnum { esriSpatialRelUndefined = 0, esriSpatialRelIntersects = 1 }

    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
    }

    public interface IGeometryDefEdit
    {
        esriGeometryType GeometryType_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
    }

    public class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; private set; }
        public ISpatialReference SpatialReference { get; private set; }
        public esriGeometryType GeometryType_2 { set { GeometryType = value; } }
        public ISpatialReference SpatialReference_2 { set { SpatialReference = value; } }
    }

    public interface IField
    {
        string Name { get; }
        esriFieldType Type { get; }
        int Length { get; }
        IGeometryDef GeometryDef { get; }
    }

    public interface IFieldEdit : IField
    {
        string Name_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }

    public class FieldClass : IFieldEdit
    {
        public string Name { get; private set; }
        public esriFieldType Type { get; private set; }
        public int Length { get; private set; }
        public IGeometryDef GeometryDef { get; private set; }
        public string Name_2 { set { Name = value; } }
        public esriFieldType Type_2 { set { Type = value; } }
        public int Length_2 { set { Length = value; } }
        public IGeometryDef GeometryDef_2 { set { GeometryDef = value; } }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    public interface IFieldsEdit : IFields
    {
        void AddField(IField Field);
    }

    public class FieldsClass : IFieldsEdit
    {
        private readonly List<IField> m_fields = new List<IField>();

        public int FieldCount { get { return m_fields.Count; } }
        public IField get_Field(int Index) { return m_fields[Index]; }
        public void AddField(IField Field) { m_fields.Add(Field); }

        public int FindField(string Name)
        {
            return m_fields.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public interface IQueryFilter { }

    public interface ISpatialFilter : IQueryFilter
    {
        esriSpatialRelEnum SpatialRel { get; set; }
        IGeometry Geometry { get; set; }
    }

    public class SpatialFilterClass : ISpatialFilter
    {
        public esriSpatialRelEnum SpatialRel { get; set; }
        public IGeometry Geometry { get; set; }
    }

    public interface IFeature
    {
        int OID { get; }
        IFeatureClass Class { get; }
        IGeometry Shape { get; set; }
        IEnvelope Extent { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        void Store();
        void Delete();
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
        IFeature CreateFeature();
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
    }

    public interface IWorkspace { }

    public interface IFeatureWorkspace
    {
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, esriSystem.UID CLSID, esriSystem.UID EXTCLSID,
            esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    /// <summary>A feature class in memory. Object ids start at 0; a search returns stored features only, in id order.</summary>
    public class FeatureClass : IFeatureClass
    {
        private readonly string m_aliasName;
        private readonly IFields m_fields;
        private readonly int m_shapeField;
        private readonly SortedDictionary<int, Feature> m_created = new SortedDictionary<int, Feature>();
        private readonly HashSet<int> m_stored = new HashSet<int>();
        private int m_nextId;

        public FeatureClass(string aliasName, IFields fields, string shapeFieldName)
        {
            m_aliasName = aliasName;
            m_fields = fields;
            m_shapeField = fields.FindField(shapeFieldName);
        }

        public string AliasName { get { return m_aliasName; } }
        public IFields Fields { get { return m_fields; } }
        internal int ShapeField { get { return m_shapeField; } }

        public esriGeometryType ShapeType
        {
            get { return m_fields.get_Field(m_shapeField).GeometryDef.GeometryType; }
        }

        public IFeature CreateFeature()
        {
            Feature feature = new Feature(this, m_nextId++);
            m_created.Add(feature.OID, feature);
            return feature;
        }

        /// <summary>
        /// No where clause is read and Recycling is ignored, so each feature returned is its own
        /// object, whereas a recycling cursor in ArcObjects hands back one reused feature.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool Recycling)
        {
            List<IFeature> hits = new List<IFeature>();
            ISpatialFilter spatialFilter = filter as ISpatialFilter;
            foreach (Feature feature in m_created.Values)
            {
                // SpatialRel is never read, so every spatial filter is tested as an intersection,
                // whatever relation it names.
                if (m_stored.Contains(feature.OID) && (spatialFilter == null || Intersects(spatialFilter.Geometry, feature.Shape as IPoint)))
                    hits.Add(feature);
            }
            return new FeatureCursor(hits);
        }

        /// <summary>
        /// Only point shapes can match, so a line or polygon feature is never found, unlike in
        /// ArcObjects. A point filter needs exact equality with no XY tolerance: a filter at (10,
        /// -5) finds a feature at (10, -5) but not one at (10.0001, -5).
        /// </summary>
        private static bool Intersects(IGeometry geometry, IPoint point)
        {
            if (point == null)
                return false;
            IEnvelope envelope = geometry as IEnvelope;
            if (envelope != null)
                return point.X >= envelope.XMin && point.X <= envelope.XMax && point.Y >= envelope.YMin && point.Y <= envelope.YMax;
            IPoint other = geometry as IPoint;
            return other != null && other.X == point.X && other.Y == point.Y;
        }

        internal void Store(Feature feature)
        {
            if (m_created.ContainsKey(feature.OID))
                m_stored.Add(feature.OID);
        }

        internal void Delete(Feature feature)
        {
            m_created.Remove(feature.OID);
            m_stored.Remove(feature.OID);
        }
    }

    /// <summary>A feature: each value is converted to its field's type as it is set.</summary>
    public class Feature : IFeature
    {
        private readonly FeatureClass m_class;
        private readonly int m_oid;
        private readonly object[] m_values;

        internal Feature(FeatureClass featureClass, int oid)
        {
            m_class = featureClass;
            m_oid = oid;
            m_values = new object[featureClass.Fields.FieldCount];
            for (int i = 0; i < m_values.Length; i++)
                m_values[i] = featureClass.Fields.get_Field(i).Type == esriFieldType.esriFieldTypeOID ? (object)oid : DBNull.Value;
        }

        public int OID { get { return m_oid; } }
        public IFeatureClass Class { get { return m_class; } }

        public IGeometry Shape
        {
            get { return m_values[m_class.ShapeField] as IGeometry; }
            set { m_values[m_class.ShapeField] = value; }
        }

        public IEnvelope Extent { get { return Shape.Envelope; } }

        public object get_Value(int Index) { return m_values[Index]; }

        public void set_Value(int Index, object Value)
        {
            IField field = m_class.Fields.get_Field(Index);
            if (Value == null || Value is DBNull)
            {
                m_values[Index] = DBNull.Value;
                return;
            }
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                case esriFieldType.esriFieldTypeInteger:
                    m_values[Index] = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
                    break;
                case esriFieldType.esriFieldTypeSingle:
                case esriFieldType.esriFieldTypeDouble:
                    m_values[Index] = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
                    break;
                case esriFieldType.esriFieldTypeString:
                    m_values[Index] = Convert.ToString(Value, CultureInfo.InvariantCulture);
                    break;
                case esriFieldType.esriFieldTypeGeometry:
                    m_values[Index] = (IGeometry)Value;
                    break;
                default:
                    throw new COMException("The field " + field.Name + " is not editable");
            }
        }

        public void Store() { m_class.Store(this); }
        public void Delete() { m_class.Delete(this); }
    }

    /// <summary>A cursor over the features found; once released it reads no more.</summary>
    internal class FeatureCursor : IFeatureCursor, IDisposable
    {
        private Queue<IFeature> m_features;

        internal FeatureCursor(IEnumerable<IFeature> features) { m_features = new Queue<IFeature>(features); }

        public IFeature NextFeature()
        {
            if (m_features == null)
                throw new InvalidComObjectException("The cursor has been released.");
            return m_features.Count > 0 ? m_features.Dequeue() : null;
        }

        public void Dispose() { m_features = null; }
    }

    /// <summary>A folder of shapefiles: each new feature class is kept in memory only.</summary>
    public class ShapefileWorkspace : IWorkspace, IFeatureWorkspace
    {
        /// <summary>
        /// CLSID, EXTCLSID, the feature type and the config keyword are all ignored. Name only
        /// becomes the alias name, and nothing links the class back to this workspace.
        /// </summary>
        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, esriSystem.UID CLSID, esriSystem.UID EXTCLSID,
            esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            return new FeatureClass(Name, Fields, ShapeFieldName);
        }
    }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : Geodatabase.IWorkspaceFactory
    {
        /// <summary>
        /// fileName and hWnd are ignored, so even a folder that does not exist opens, whereas the
        /// real factory fails on a path it cannot open.
        /// </summary>
        public Geodatabase.IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new Geodatabase.ShapefileWorkspace();
        }
    }
}
