// Part of the Android host stand-in: AlertDialog with its Builder, ProgressDialog and DatePickerDialog.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum ProgressDialogStyle { Horizontal = 1 }

    public class AlertDialog : Dialog
    {
        public const int ThemeTraditional = 1;
        public const int ThemeHoloDark = 2;

        internal string Message;
        internal View CustomView, CustomTitle;
        internal readonly string[] ButtonText = new string[3];
        internal readonly EventHandler<DialogClickEventArgs>[] ButtonHandler = new EventHandler<DialogClickEventArgs>[3];

        protected AlertDialog(Context context) : base(context) { }
        protected AlertDialog(Context context, int theme) : base(context, theme) { }

        public new void SetTitle(string title) => TitleText = title;
        public virtual void SetMessage(string message) => Message = message;

        // As on a phone, the custom view is installed when the dialog shows (so a builder may first make a dialog that never shows).
        public override void Show()
        {
            if (CustomView != null && CustomView.Parent != Decor) { CustomView.parent?.RemoveView(CustomView); Decor.AddView(CustomView); }
            base.Show();
        }

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            ButtonText[-1 - which] = text; ButtonHandler[-1 - which] = handler;
        }

        // which: -1 positive, -2 negative, -3 neutral (DialogInterface.BUTTON_*); the dialog closes after the handler.
        internal virtual void Click(int which)
        {
            ButtonHandler[-1 - which]?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        public override View FindViewById(int id) => base.FindViewById(id) ?? CustomTitle?.FindViewTraversal(id);

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title, message;
            View view, customTitle;
            bool cancelable = true;
            readonly string[] text = new string[3];
            readonly EventHandler<DialogClickEventArgs>[] handler = new EventHandler<DialogClickEventArgs>[3];

            public Builder(Context context) { this.context = context; }

            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(0, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(1, text, handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(2, text, handler);
            public virtual Builder SetView(View view) { this.view = view; return this; }
            public virtual Builder SetCustomTitle(View customTitleView) { customTitle = customTitleView; return this; }
            public virtual Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            Builder Button(int i, string t, EventHandler<DialogClickEventArgs> h) { text[i] = t; handler[i] = h; return this; }

            public virtual AlertDialog Create()
            {
                var d = new AlertDialog(context) { Message = message, CustomView = view, CustomTitle = customTitle, Cancelable = cancelable };
                d.SetTitle(title);
                for (int i = 0; i < 3; i++) d.SetButton(-1 - i, text[i], handler[i]);
                return d;
            }

            public virtual AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialog(Context context, int theme) : base(context, theme) { }

        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, false);
        /// <summary>
        /// The indeterminate argument is ignored here, whereas Android's ProgressDialog sets its
        /// progress mode from it.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title); d.SetMessage(message); d.SetCancelable(false);
            d.Show();
            return d;
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        internal DateTime Date;
        readonly EventHandler<DateSetEventArgs> callback;
        readonly IOnDateSetListener listener;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            callback = callBack; Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            // The button labels are fixed strings in this stub, whereas Android takes them from
            // its localized resources.
            SetButton(-1, "OK", null); SetButton(-2, "Avbryt", null);
        }

        public DatePickerDialog(Context context, IOnDateSetListener callBack, int year, int monthOfYear, int dayOfMonth)
            : this(context, (EventHandler<DateSetEventArgs>)null, year, monthOfYear, dayOfMonth) { listener = callBack; }

        internal override void Click(int which)
        {
            if (which == -1)
            {
                callback?.Invoke(this, new DateSetEventArgs(Date));
                // The listener gets a newly made DatePicker rather than the dialog's own picker,
                // which is what Android passes.
                listener?.OnDateSet(new DatePicker(Context), Date.Year, Date.Month - 1, Date.Day);
            }
            base.Click(which);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; }
        }

        public interface IOnDateSetListener : Android.Runtime.IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }
}

namespace Android.App
{
    // The list a Spinner opens when clicked.
    internal sealed class ChoiceDialog : AlertDialog
    {
        internal readonly string[] Items;
        readonly Action<int> pick;
        public ChoiceDialog(Android.Content.Context context, string[] items, Action<int> pick) : base(context) { Items = items; this.pick = pick; }
        internal void Pick(int i) { Dismiss(); pick(i); }
    }
}
