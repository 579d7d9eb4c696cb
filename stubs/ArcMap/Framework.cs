// Stand-in for the ArcObjects framework interfaces (ESRI.ArcGIS.Framework, ESRI.ArcGIS.ArcMapUI,
// ESRI.ArcGIS.Controls): the application and its map document as the add-in sees them. The host
// window (ArcMap.cs) implements them. Not the real library.
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Framework
{
    public interface IDocument { }

    public interface IApplication
    {
        IDocument Document { get; }
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication { }

    public interface IMxDocument
    {
        IMap FocusMap { get; }
        IActiveView ActiveView { get; }
        ILayer SelectedLayer { get; }
        IStyleGallery StyleGallery { get; }
        void UpdateContents();
    }
}

namespace ESRI.ArcGIS.Controls
{
    public interface IHookHelper { }
}
