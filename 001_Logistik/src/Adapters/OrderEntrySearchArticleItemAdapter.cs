using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;
using Article = Logistik.Models.OrderEntry.View.Article;

namespace Logistik.Adapters
{
    /// <summary>
    /// Adapter for article search results. Each row shows article number, name and quantity; the
    /// ActionMode decides which checkbox a row shows: AddToOrder the selection box, Favorite the
    /// favourite box, Click neither.
    /// </summary>
    public class OrderEntrySearchArticleItemAdapter : ArrayAdapter<Article>
    {
        public enum ActionModes
        {
            Click = 0,
            AddToOrder = 1,
            Favorite = 2
        }

        private Activity context;
        private int resource;
        private Article[] lines;

        public ActionModes ActionMode { get; set; }

        /// <summary>
        /// The rows. Setting replaces them all; the rows themselves are the callers' objects, so
        /// changes made to them show at the next redraw.
        /// </summary>
        public Article[] Lines
        {
            get { return lines; }
            set
            {
                lines = value ?? new Article[0];
                Clear();
                AddAll(lines);
                NotifyDataSetInvalidated();
            }
        }

        public OrderEntrySearchArticleItemAdapter(Activity context, int resource, List<Article> objects)
            : base(context, resource, objects)
        {
            this.context = context;
            this.resource = resource;
            this.lines = objects.ToArray();
            ActionMode = ActionModes.Click;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View item = context.LayoutInflater.Inflate(resource, null);
            var article = lines[position];
            item.FindViewById<TextView>(Resource.Id.OrderEntrySearchArticleItemartNr).Text = article.ArtNr;
            item.FindViewById<TextView>(Resource.Id.OrderEntrySearchArticleItemDesc).Text = article.Description;
            item.FindViewById<TextView>(Resource.Id.articleQuantity).Text = SVCultureInvaraint.ToStringCultureInfoNonZero(article.Quantity);

            var selected = item.FindViewById<CheckBox>(Resource.Id.OrderEntryarticleActionCheckBox);
            selected.Checked = article.IsSelected;
            selected.Visibility = ActionMode == ActionModes.AddToOrder ? ViewStates.Visible : ViewStates.Gone;
            selected.Click += (s, e) => article.IsSelected = selected.Checked;

            var favorite = item.FindViewById<CheckBox>(Resource.Id.favoriteart);
            favorite.Checked = article.Favorite;
            favorite.Visibility = ActionMode == ActionModes.Favorite ? ViewStates.Visible : ViewStates.Gone;
            // A changed favourite is selected, so saving the template stores the change.
            favorite.Click += (s, e) =>
            {
                article.Favorite = favorite.Checked;
                article.IsSelected = true;
            };
            return item;
        }
    }
}
