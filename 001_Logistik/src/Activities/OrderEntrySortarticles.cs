using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Models.OrderEntry.View;

namespace Logistik
{
    /// <summary>
    /// The favourites of the current template (the articles a new order starts with): add them
    /// through the article search, move them up and down, delete them. Every change is written to
    /// SQLite at once.
    /// </summary>
    [Activity(Label = "Favoriter")]
    public class OrderEntrySortarticles : Activity
    {
        private ListView favoritesListView;
        private List<Article> favorites;
        private int? selectedPos;
        private OrderEntryController oController;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntrySortArticles);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            oController = new OrderEntryController();
            // The favourites are the default template's articles, whichever template another screen chose last.
            Globals.Instance.CurrentOrderTemplate = OrderEntryController.OrderFavoritesTemplate.DefaultTemplate;
            favoritesListView = FindViewById<ListView>(Resource.Id.SortableDragListView);
            favoritesListView.ItemClick += (s, e) => SelectRow(e.Position, null);

            FindViewById<Button>(Resource.Id.buttonUp).Click += (s, e) => Move(-1);
            FindViewById<Button>(Resource.Id.buttonDown).Click += (s, e) => Move(1);
            FindViewById<Button>(Resource.Id.deleteRowBtn).Click += DeleteBtn_Click;
            FindViewById<Button>(Resource.Id.addFavoriteBtn).Click += (s, e) =>
            {
                // The article search saves the articles chosen in this mode as favourites.
                var intent = new Intent(this, typeof(Activities.OrderEntryarticleSearch));
                intent.PutExtra("ActionClickState", "ActionClickState.ToggleTemplate");
                StartActivity(intent);
            };
        }

        /// <summary>
        /// Read again on each return, so favourites added in the article search show up.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            favorites = oController.GetTemplatearticles((int)Globals.Instance.CurrentOrderTemplate)
                .Select(x => new Article
                {
                    Id = x.Id,
                    ArtNr = x.artNr,
                    Description = x.Description,
                    Unit = x.Unit,
                    Price = x.Price,
                    Quantity = x.Quantity,
                    GroupNr = x.GroupNr,
                    GroupName = x.GroupName,
                    Weight = x.Weigth,
                    Favorite = x.Favorite,
                    Template = x.Template.GetValueOrDefault(),
                    SortId = x.SortId
                }).ToList();
            selectedPos = null;
            favoritesListView.Adapter = new OOrderEntryListViewSorting_old(this, Android.Resource.Layout.SimpleListItem1, favorites);
            if (favorites.Count == 0)
                Toast.MakeText(this, "Det finns inga favoriter", ToastLength.Short).Show();
        }

        private void SelectRow(int? pos, int? previous)
        {
            selectedPos = pos;
            (favoritesListView.Adapter as OOrderEntryListViewSorting_old).SetActiveBackground(pos, previous);
        }

        private void Move(int step)
        {
            if (!selectedPos.HasValue)
            {
                Toast.MakeText(this, "Välj en artikel först", ToastLength.Short).Show();
                return;
            }
            int from = selectedPos.Value;
            int to = from + step;
            if (to < 0 || to >= favorites.Count)
                return;

            var article = favorites[from];
            favorites[from] = favorites[to];
            favorites[to] = article;

            // The new order is the sort order; only the sort ids change in SQLite.
            SaveSortOrder();
            SelectRow(to, from);
        }

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            if (!selectedPos.HasValue)
            {
                Toast.MakeText(this, "Välj en artikel först", ToastLength.Short).Show();
                return;
            }
            favorites.RemoveAt(selectedPos.Value);

            // The template is written anew without the deleted article.
            SQLiteController.DeleteAllFavoritesByTemplateId((int)Globals.Instance.CurrentOrderTemplate);
            SaveSortOrder();
            favoritesListView.Adapter = new OOrderEntryListViewSorting_old(this, Android.Resource.Layout.SimpleListItem1, favorites);
            selectedPos = null;
        }

        private void SaveSortOrder()
        {
            for (int i = 0; i < favorites.Count; i++)
            {
                favorites[i].SortId = i;
                oController.AddorUpdateFavoriteToSqlite(favorites[i]);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
