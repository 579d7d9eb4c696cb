// Stand-in for the ArcObjects display library (ESRI.ArcGIS.Display): the screen display and its
// transformation (map X = pixel x, map Y = -pixel y), the rubber-band envelope, colours, marker
// symbols and the style gallery. Only what the add-in calls. Not the real library.
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface IDisplayTransformation
    {
        IPoint ToMapPoint(int x, int y);
        double FromPoints(double dist);
    }

    public interface IScreenDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
    }

    /// <summary>One map unit a pixel, with Y growing upwards as on a map.</summary>
    public class DisplayTransformationClass : IDisplayTransformation
    {
        /// <summary>
        /// The mapping is fixed and ignores any visible extent or zoom, unlike the real
        /// transformation, which depends on the display's current bounds.
        /// </summary>
        public IPoint ToMapPoint(int x, int y) { return new PointClass { X = x, Y = -y }; }

        /// <summary>A distance in points (1/72 inch) in map units, at 96 pixels an inch.</summary>
        public double FromPoints(double dist) { return dist * 96 / 72; }
    }

    public class ScreenDisplayClass : IScreenDisplay
    {
        private readonly IDisplayTransformation m_transformation = new DisplayTransformationClass();

        public IDisplayTransformation DisplayTransformation { get { return m_transformation; } }
    }

    public interface INewEnvelopeFeedback
    {
        IScreenDisplay Display { get; set; }
        void Start(IPoint Point);
        void MoveTo(IPoint Point);
        IEnvelope Stop();
    }

    /// <summary>Returns the envelope spanned by the start point and the last point moved to.</summary>
    public class NewEnvelopeFeedback : INewEnvelopeFeedback
    {
        private IPoint m_start;
        private IPoint m_last;

        public IScreenDisplay Display { get; set; }

        public void Start(IPoint Point) { m_start = m_last = Point; }
        public void MoveTo(IPoint Point) { m_last = Point; }

        public IEnvelope Stop()
        {
            return new EnvelopeClass
            {
                XMin = System.Math.Min(m_start.X, m_last.X),
                XMax = System.Math.Max(m_start.X, m_last.X),
                YMin = System.Math.Min(m_start.Y, m_last.Y),
                YMax = System.Math.Max(m_start.Y, m_last.Y)
            };
        }
    }

    public interface IColor { }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
    }

    public interface ISymbol { }

    public interface IMarkerSymbol : ISymbol
    {
        IColor Color { get; set; }
    }

    public enum esriSimpleMarkerStyle { esriSMSCircle = 0, esriSMSSquare = 1, esriSMSCross = 2, esriSMSX = 3, esriSMSDiamond = 4 }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
    }

    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol
    {
        public SimpleMarkerSymbolClass() { Color = new RgbColorClass { Red = 128, Green = 128, Blue = 128 }; }

        public IColor Color { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
    }

    public interface IStyleGalleryItem
    {
        string Name { get; }
        object Item { get; }
    }

    public interface IEnumStyleGalleryItem
    {
        void Reset();
        IStyleGalleryItem Next();
    }

    public interface IStyleGallery
    {
        IEnumStyleGalleryItem get_Items(string ClassName, string styleSet, string Category);
    }

    /// <summary>The marker symbols of ESRI.style's Default category, read anew for each request.</summary>
    public class StyleGalleryClass : IStyleGallery
    {
        private class StyleGalleryItem : IStyleGalleryItem
        {
            public string Name { get; set; }
            public object Item { get; set; }
        }

        private class EnumStyleGalleryItem : IEnumStyleGalleryItem
        {
            private readonly List<IStyleGalleryItem> m_items;
            private int m_next;

            public EnumStyleGalleryItem(List<IStyleGalleryItem> items) { m_items = items; }
            public void Reset() { m_next = 0; }
            public IStyleGalleryItem Next() { return m_next < m_items.Count ? m_items[m_next++] : null; }
        }

        /// <summary>
        /// Three fixed circle markers are returned, and only for this exact class, style set and
        /// category. Any other request gets an empty enumeration instead of items from the loaded
        /// styles.
        /// </summary>
        public IEnumStyleGalleryItem get_Items(string ClassName, string styleSet, string Category)
        {
            List<IStyleGalleryItem> items = new List<IStyleGalleryItem>();
            if (ClassName == "Marker Symbols" && styleSet == "ESRI.style" && Category == "Default")
            {
                items.Add(Circle("Circle 1", 0, 176, 0));
                items.Add(Circle("Circle 5", 230, 0, 0));
                items.Add(Circle("Circle 11", 0, 0, 0));
            }
            return new EnumStyleGalleryItem(items);
        }

        private static IStyleGalleryItem Circle(string name, int red, int green, int blue)
        {
            ISimpleMarkerSymbol symbol = new SimpleMarkerSymbolClass();
            symbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            symbol.Color = new RgbColorClass { Red = red, Green = green, Blue = blue };
            return new StyleGalleryItem { Name = name, Item = symbol };
        }
    }
}
