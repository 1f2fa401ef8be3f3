// Part of the Android host stand-in: TextView and the text/button widgets built on it.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Text
        {
            get => text;
            set { text = value ?? ""; AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs()); }
        }

        public string Hint { get; set; }
        public virtual InputTypes InputType { get; set; }
        public virtual ImeAction ImeOptions { get; set; }
        public virtual float TextSize { get; set; } = 14;
        public virtual PaintFlags PaintFlags { get; set; }
        public virtual Android.Text.Method.ITransformationMethod TransformationMethod { get; set; }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>
        /// The unit is ignored in this stub and the raw size is stored, whereas Android converts
        /// the size to pixels, so its TextSize then reports pixels.
        /// </summary>
        public virtual void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        /// <summary>
        /// The color is dropped in this stub, whereas Android applies it to the drawn text.
        /// </summary>
        public virtual void SetTextColor(Color color) { }
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }

        internal bool OnEditorAction(ImeAction action, KeyEvent e)
        {
            if (EditorAction == null) return false;
            var a = new EditorActionEventArgs(true, action, e);
            EditorAction(this, a);
            return a.Handled;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public virtual void SetSelection(int index) { }
        public virtual void SetSelection(int start, int stop) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && this is RadioButton && parent is RadioGroup g)
                    foreach (var c in g.Children) if (c != this && c is RadioButton r) r.Checked = false;
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        internal int ImageResource;
        public virtual void SetImageResource(int resId) => ImageResource = resId;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));
        /// <summary>
        /// The text is only recorded with the host in this stub and the duration is dropped,
        /// whereas Android shows the toast on screen for a short or long time.
        /// </summary>
        public virtual void Show() => Android.Host.HostState.AddToast(text);
    }
}
