// Part of the Android host stand-in: an ActionBar that records its state (navigation mode, tabs, list navigation).
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.App
{
    public enum ActionBarNavigationMode { Standard = 0, List = 1, Tabs = 2 }

    public abstract class ActionBar : Java.Lang.Object
    {
        internal readonly List<Tab> Tabs = new();
        internal bool HomeAsUp;
        internal ISpinnerAdapter ListAdapter;
        int selected = -1;

        public virtual ActionBarNavigationMode NavigationMode { get; set; }
        public virtual void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        /// <summary>
        /// An empty body here; Android enables or disables the home button.
        /// </summary>
        public virtual void SetHomeButtonEnabled(bool enabled) { }
        public virtual void SetStackedBackgroundDrawable(Drawable d) { }
        public virtual int SelectedNavigationIndex => selected;
        public virtual Tab NewTab() => new HostTab();

        public virtual void AddTab(Tab tab)
        {
            tab.Position = Tabs.Count;
            Tabs.Add(tab);
            if (Tabs.Count == 1) SetSelectedNavigationItem(0);
        }

        public virtual void SetListNavigationCallbacks(ISpinnerAdapter adapter, IOnNavigationListener callback)
        {
            ListAdapter = adapter;
            if (adapter != null && adapter.Count > 0) SetSelectedNavigationItem(0);
        }

        // The app passes no navigation listener, so list navigation only keeps the position.
        public virtual void SetSelectedNavigationItem(int position)
        {
            selected = position;
            // Android throws in standard mode and reports the current tab as reselected; this stub
            // raises TabSelected in any non-list mode.
            if (NavigationMode != ActionBarNavigationMode.List && position >= 0 && position < Tabs.Count) Tabs[position].Select();
        }

        public interface IOnNavigationListener : Android.Runtime.IJavaObject { }

        public class TabEventArgs : EventArgs
        {
            public TabEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }

        public abstract class Tab : Java.Lang.Object
        {
            internal string Text;
            public virtual int Position { get; internal set; } = -1;
            public event EventHandler<TabEventArgs> TabSelected;
            public virtual Tab SetText(string text) { Text = text; return this; }
            /// <summary>
            /// Ignores the icon, unlike Android.
            /// </summary>
            public virtual Tab SetIcon(int resId) => this;
            internal void Select() => TabSelected?.Invoke(this, new TabEventArgs(this));
        }

        sealed class HostTab : Tab { }
    }

    internal sealed class HostActionBar : ActionBar { }
}
