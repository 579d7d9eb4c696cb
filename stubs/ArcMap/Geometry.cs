// Stand-in for the ArcObjects geometry library (ESRI.ArcGIS.Geometry): points, envelopes and
// projected coordinate systems in memory, only what the add-in calls. Not the real library.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryNull = 0,
        esriGeometryPoint = 1,
        esriGeometryMultipoint = 2,
        esriGeometryPolyline = 3,
        esriGeometryPolygon = 4,
        esriGeometryEnvelope = 5
    }

    public interface IGeometry
    {
        IEnvelope Envelope { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        void Expand(double dx, double dy, bool asRatio);
    }

    public class PointClass : IPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public IEnvelope Envelope
        {
            get { return new EnvelopeClass { XMin = X, XMax = X, YMin = Y, YMax = Y }; }
        }
    }

    public class EnvelopeClass : IEnvelope
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
        public IEnvelope Envelope { get { return this; } }

        /// <summary>Moves each side out by dx or dy; the add-in calls it with asRatio false only.</summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            XMin -= dx;
            XMax += dx;
            YMin -= dy;
            YMax += dy;
        }
    }

    public interface ISpatialReference
    {
        /// <summary>The EPSG code the system was made from.</summary>
        int FactoryCode { get; }
    }

    public interface IProjectedCoordinateSystem : ISpatialReference { }

    public interface ISpatialReferenceResolution
    {
        void ConstructFromHorizon();
    }

    public interface ISpatialReferenceTolerance
    {
        void SetDefaultXYTolerance();
    }

    public interface ISpatialReferenceFactory
    {
        IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType);
    }

    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory
    {
        public IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType)
        {
            return new ProjectedCoordinateSystemClass(pcsType);
        }
    }

    public class ProjectedCoordinateSystemClass : IProjectedCoordinateSystem, ISpatialReferenceResolution, ISpatialReferenceTolerance
    {
        private readonly int m_factoryCode;

        public ProjectedCoordinateSystemClass(int factoryCode) { m_factoryCode = factoryCode; }

        public int FactoryCode { get { return m_factoryCode; } }

        // Nothing in memory depends on resolution or tolerance, so both are kept as no-ops.
        public void ConstructFromHorizon() { }
        public void SetDefaultXYTolerance() { }
    }
}
