// Part of the Android host stand-in: support-library fragments (Fragment, FragmentActivity, FragmentManager, DialogFragment, pager adapters).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        internal FragmentActivity activity;
        internal FragmentManager manager;
        internal View view;
        internal bool resumed, created;

        public Fragment() { }

        public FragmentActivity Activity => activity;
        public virtual Context Context => activity;
        public FragmentManager FragmentManager => manager;
        public virtual Bundle Arguments { get; set; }
        public virtual bool UserVisibleHint { get; set; } = true;
        public virtual Java.Lang.Object EnterTransition { get; set; }
        public bool IsVisible => view != null && resumed && view.Visibility == ViewStates.Visible;
        public View View => view;

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnResume() { }

        // Brings the fragment up to the host activity's state: create, view, resume.
        internal View Attach(FragmentManager fm, ViewGroup container)
        {
            manager = fm; activity = fm.Activity;
            fm.Active.Add(this);
            // OnCreate always gets null saved state here, where Android passes the state saved
            // before the fragment was recreated.
            if (!created) { created = true; OnCreate(null); }
            view = OnCreateView(LayoutInflater.From(activity), container, null);
            if (activity.State == LifeState.Resumed) DoResume();
            return view;
        }

        internal void Detach()
        {
            DoPause();
            manager?.Active.Remove(this);
            view = null; activity = null;
        }

        internal void DoResume() { if (resumed) return; resumed = true; OnResume(); }
        internal void DoPause() => resumed = false;
    }

    public class FragmentActivity : Activity
    {
        FragmentManager manager;
        public virtual FragmentManager SupportFragmentManager => manager ??= new HostFragmentManager(this);
    }

    public abstract class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Active = new();
        internal FragmentActivity Activity;
    }

    internal sealed class HostFragmentManager : FragmentManager
    {
        public HostFragmentManager(FragmentActivity a) { Activity = a; }
    }

    public class DialogFragment : Fragment
    {
        Dialog dialog;
        public DialogFragment() { }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>
        /// Ignores the tag and does not add the fragment to the manager's list, where Android
        /// commits a transaction that adds it under that tag.
        /// </summary>
        public virtual void Show(FragmentManager manager, string tag)
        {
            this.manager = manager; activity = manager.Activity;
            if (!created) { created = true; OnCreate(null); }
            dialog = OnCreateDialog(null);
            dialog.Show();
        }
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) { Manager = fm; }
        internal readonly FragmentManager Manager;
        public abstract Fragment GetItem(int position);
    }
}
