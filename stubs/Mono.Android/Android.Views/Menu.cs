// Part of the Android host stand-in: menus (options menu, action mode) and their inflaters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        bool IsVisible { get; }
        View ActionView { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetIcon(int iconRes);
    }

    public static class IMenuItemExtensions
    {
        public static IMenuItem SetTitle(this IMenuItem self, string title)
        {
            // Titles are kept only on items built by this stub's inflater; on any other IMenuItem
            // the call does nothing.
            if (self is HostMenuItem m) m.Title = title;
            return self;
        }
    }

    internal sealed class HostMenu : Java.Lang.Object, IMenu
    {
        internal readonly List<HostMenuItem> Items = new();
        internal readonly Context Context;
        public HostMenu(Context context) { Context = context; }

        public IMenuItem FindItem(int id) => All().FirstOrDefault(i => i.ItemId == id);
        internal IEnumerable<HostMenuItem> All() => Items.SelectMany(i => new[] { i }.Concat(i.SubMenu?.All() ?? Enumerable.Empty<HostMenuItem>()));
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
    }

    internal sealed class HostMenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string IdName, Title;
        public bool IsVisible { get; set; } = true;
        public View ActionView { get; set; }
        public HostMenu SubMenu;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        /// <summary>
        /// Ignores the icon, so the item never holds one.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => this;
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        public MenuInflater(Context context) { this.context = context; }

        /// <summary>
        /// Accepts only menus made by this stub; any other IMenu fails the cast with
        /// InvalidCastException.
        /// </summary>
        public virtual void Inflate(int menuRes, IMenu menu) => Fill((HostMenu)menu, HostState.Res.Xml("Menu", menuRes));

        void Fill(HostMenu menu, XElement e)
        {
            foreach (var x in e.Elements())
            {
                // Only direct item elements are read, so items inside a group element are skipped,
                // where Android adds them as well.
                if (x.Name.LocalName != "item") continue;
                string A(string n) => (string)x.Attribute(ResourceTable.AndroidNs + n);
                var id = A("id");
                var item = new HostMenuItem
                {
                    ItemId = HostState.Res.RefId(id, true),
                    IdName = id?.Substring(id.IndexOf('/') + 1),
                    Title = HostState.Res.Resolve(A("title")),
                };
                var cls = A("actionViewClass");
                if (cls != null) item.ActionView = Inflater.CreateView(context, cls, null);
                var sub = x.Element("menu");
                if (sub != null) { item.SubMenu = new HostMenu(context); Fill(item.SubMenu, sub); }
                menu.Items.Add(item);
            }
        }
    }

    public abstract class ActionMode : Java.Lang.Object
    {
        public string Title { get; set; }
        public abstract MenuInflater MenuInflater { get; }
        public abstract IMenu Menu { get; }
        public abstract void Finish();

        public interface ICallback : IJavaObject
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);
            bool OnCreateActionMode(ActionMode mode, IMenu menu);
            void OnDestroyActionMode(ActionMode mode);
            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    internal sealed class HostActionMode : ActionMode
    {
        readonly Android.App.Activity activity;
        internal readonly ICallback Callback;
        internal readonly HostMenu menu;
        public HostActionMode(Android.App.Activity a, ICallback c) { activity = a; Callback = c; menu = new HostMenu(a); }
        public override MenuInflater MenuInflater => new MenuInflater(activity);
        public override IMenu Menu => menu;
        public override void Finish()
        {
            if (activity.ActionModeNow != this) return;
            activity.ActionModeNow = null;
            Callback.OnDestroyActionMode(this);
        }
    }

    public abstract class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater(Context context) { Context = context; }
        public virtual Context Context { get; }
        public static LayoutInflater From(Context context) => new HostLayoutInflater(context);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflater.Inflate(Context, HostState.Res.Xml("Layout", resource), root, attachToRoot);
    }

    internal sealed class HostLayoutInflater : LayoutInflater
    {
        public HostLayoutInflater(Context context) : base(context) { }
    }

    public class InflateException : Exception
    {
        public InflateException(string message, Exception inner = null) : base(message, inner) { }
    }
}
