/*
 * Shows the packages of the loaded order: a count of distinct package numbers and one list row per
 * article line, sorted by package number.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Helpers;

namespace Logistik.Activities.OrderEntry
{
    /// <summary>
    /// Shows the packages (kolli) of the loaded order and what each holds, as
    /// OrderEntryLoadOrderDetail fetched them (GetPackagesForOrder) into
    /// Globals.ListOfArticlesPerKOlli before starting this screen.
    /// </summary>
    [Activity(Label = "Kolli")]
    public class OrderEntryKolli : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.OrderEntryKolli);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var lines = Globals.Instance.ListOfArticlesPerKOlli;
            // Without fetched lines there is nothing to show, so the screen closes at once.
            if (lines == null)
            {
                Finish();
                return;
            }

            // Counts package numbers, not lines: lines in packages 1, 1 and 2 show 'Antal kolli:
            // 2' above three rows.
            FindViewById<TextView>(Resource.Id.kolliCountTxt).Text = "Antal kolli: " + lines.Select(x => x.KolliNr).Distinct().Count();

            // OrderBy is stable, so lines within one package keep the order they were fetched in;
            // the quantity is formatted culture-invariantly.
            var rows = lines.OrderBy(x => x.KolliNr)
                .Select(x => string.Format("Kolli {0}: {1} {2} {3}", x.KolliNr, SVCultureInvaraint.ToStringCultureInfo(x.QuantityOrdered), x.ArtNr, x.Description))
                .ToArray();
            FindViewById<ListView>(Resource.Id.kolliListView).Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, rows);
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
