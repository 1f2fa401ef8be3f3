/*
 * Shows a date picker that opens on today's date and hands the chosen day to a callback as a
 * DateTime. NewInstance stores the callback, and OnCreateDialog builds the Android dialog with
 * this fragment as its listener. OnDateSet converts the picker values and calls the callback.
 * GetDateByFormat separately reformats six-digit date strings.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Content.PM;
using Android.Content;
using Android.Database;
using Android.Provider;
using Java.IO;

namespace Logistik.Helpers
{
	public class DatePickerFragment : Android.Support.V4.App.DialogFragment, DatePickerDialog.IOnDateSetListener
	{
		// TAG can be any string of your choice.
		public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

		// Initialize this value to prevent NullReferenceExceptions.
		Action<DateTime> _dateSelectedHandler = delegate { };

		public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
		{
			DatePickerFragment frag = new DatePickerFragment();
			frag._dateSelectedHandler = onDateSelected;
			return frag;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			DateTime currently = DateTime.Now;
			// Android months run 0 to 11, so the current month is lowered by one here and raised
			// again in OnDateSet.
			DatePickerDialog dialog = new DatePickerDialog(Activity, this, 
			                                               currently.Year, currently.Month -1 , currently.Day);
			
			return dialog;
		}

		public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
		{
			// Note: monthOfYear is a value between 0 and 11, not 1 and 12!
			DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
			Log.Debug(TAG, selectedDate.ToLongDateString());
			_dateSelectedHandler(selectedDate);
		}

		public static string GetDateByFormat(string date)
		{
			// Input must be exactly six digits in yyMMdd order, or ParseExact throws. Because no
			// provider is given, the current culture's calendar expands the two-digit year.
			DateTime dT = System.DateTime.ParseExact(
			                                      date,
			                                      "yyMMdd",
			                                      null);
			return dT.ToString("yyyy-MM-dd");
		}

	}
}
