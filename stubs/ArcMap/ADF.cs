// Stand-in for the ArcObjects ADF assemblies (ESRI.ArcGIS.ADF): the base classes of commands, tools,
// toolbars and menus, the component categories the add-in registers in, and ComReleaser. Only what
// the add-in calls, plus the reads the host window needs. Not the real library.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.ADF
{
    /// <summary>Releases an object of the in-memory library at once, as the last reference to it would.</summary>
    public class ComReleaser
    {
        public static void ReleaseCOMObject(object o)
        {
            IDisposable disposable = o as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    public abstract class BaseCommand
    {
        protected string m_category;
        protected string m_caption;
        protected string m_message;
        protected string m_toolTip;
        protected string m_name;
        protected System.Drawing.Bitmap m_bitmap;
        protected bool m_enabled = true;

        public virtual string Caption { get { return m_caption; } }
        public virtual string Category { get { return m_category; } }
        public virtual string Name { get { return m_name; } }
        public virtual string Message { get { return m_message; } }
        public virtual string Tooltip { get { return m_toolTip; } }
        public virtual bool Enabled { get { return m_enabled; } }

        public abstract void OnCreate(object hook);
        public virtual void OnClick() { }
    }

    public abstract class BaseTool : BaseCommand
    {
        public virtual void OnMouseDown(int Button, int Shift, int X, int Y) { }
        public virtual void OnMouseMove(int Button, int Shift, int X, int Y) { }
        public virtual void OnMouseUp(int Button, int Shift, int X, int Y) { }
    }

    /// <summary>Common part of toolbars and menus: the ProgIDs of their items, in order.</summary>
    public abstract class BaseCommandBar
    {
        private readonly List<string> m_items = new List<string>();

        protected void AddItem(string progId) { m_items.Add(progId); }
        public IList<string> Items { get { return m_items.AsReadOnly(); } }
        public abstract string Caption { get; }
        public abstract string Name { get; }
    }

    public abstract class BaseToolbar : BaseCommandBar { }

    public abstract class BaseMenu : BaseCommandBar { }
}

namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>One component category: the class ids registered under "HKEY_CLASSES_ROOT\CLSID\{guid}".</summary>
    public sealed class ComponentCategory
    {
        private readonly List<Guid> m_classIds = new List<Guid>();

        public IList<Guid> ClassIds { get { return m_classIds.AsReadOnly(); } }

        internal void Register(string regKey)
        {
            Guid classId = ClassId(regKey);
            if (!m_classIds.Contains(classId))
                m_classIds.Add(classId);
        }

        internal void Unregister(string regKey) { m_classIds.Remove(ClassId(regKey)); }

        private static Guid ClassId(string regKey)
        {
            return new Guid(regKey.Substring(regKey.LastIndexOf('\\') + 1));
        }
    }

    public static class MxCommands
    {
        public static readonly ComponentCategory Category = new ComponentCategory();
        public static void Register(string regKey) { Category.Register(regKey); }
        public static void Unregister(string regKey) { Category.Unregister(regKey); }
    }

    public static class MxCommandBars
    {
        public static readonly ComponentCategory Category = new ComponentCategory();
        public static void Register(string regKey) { Category.Register(regKey); }
        public static void Unregister(string regKey) { Category.Unregister(regKey); }
    }
}
