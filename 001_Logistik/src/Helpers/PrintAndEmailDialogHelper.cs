/*
 * Shows a modal summary dialog after an order is saved. It lists which of six outputs the order
 * head asked for (print and email of the order acknowledgement, the delivery note and the pick
 * list), whether each succeeded, and a button to retry any that failed. DisplayPrintEmailDialog
 * builds the dialog, binds its views into the instance fields, wires the click and back handlers,
 * then shows it on the UI thread. The retry methods call OrderHelper and set the matching checkbox
 * from the result. Closing, by button or back key, dismisses the order and finishes the hosting
 * activity, with the button optionally opening delivery signing first.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Logistik.Controllers;
using Logistik.Helpers;
using Logistik.Models;
using Logistik.Models.OrderEntry.View;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Logistik.Helpers
{
	/// This class is in charge of displaying the print and email dialog to be able to print or email the document 
	/// from the order in case that the document was not printed or emailed
	public class PrintAndEmailDialogHelper : IDisposable
	{
		/// <summary>
		/// The current dialog. Each DisplayPrintEmailDialog call replaces it and rebinds the view
		/// fields below, so after a call they refer to that call's views.
		/// </summary>
		Dialog myDialog;
		RelativeLayout orderAckPrintLayout;
		RelativeLayout orderAckEmailLayout;
		RelativeLayout deliveryNotePrintLayout;
		RelativeLayout deliveryNoteEmailLayout;
		RelativeLayout picklistPrintlayout;
		RelativeLayout picklistEmailLayout;
		RelativeLayout customerStatusLayout;


		/// <summary>
		/// These checkboxes are disabled in DisplayPrintEmailDialog and only show the outcome of
		/// each print or email attempt; the user cannot toggle them.
		/// </summary>
		CheckBox orderAckCheckBoxPrint;
		CheckBox orderAckEmailCheckBox;
		CheckBox deliverynotePrintCheckbox;
		CheckBox deliverynoteEmailCheckbox;
		CheckBox picklistPrintCheckBox;
		CheckBox picklistEmailCheckbox;



		Button orderAckPrintBtn;
		Button orderAckEmailBtn;
		Button deliverynotePrintBtn;
		Button deliverynoteEmailtBtn;
		Button picklistPrintBtn;
		Button picklistEmailBtn;
		Button closeBtn;

		TextView customerMessage;
		TextView orderMessage;

		/// <summary>
		/// Dialog subclass that reports the hardware back key through BackPress, so the helper can
		/// dismiss the order and finish the activity as the dialog closes.
		/// </summary>
		public class PrintEmailDialog : Dialog
		{
			public EventHandler BackPress;
			public PrintEmailDialog(Context c) : base(c)
			{
			}

			public override void OnBackPressed()
			{
				// BackPress is null when no handler is attached, so it is checked first;
				// base.OnBackPressed then cancels the dialog as usual.
				if (BackPress != null)
					BackPress(this, null);
				base.OnBackPressed();
			}
		}
		public PrintAndEmailDialogHelper()
		{
		}

		/// <summary>
		/// o supplies the order id, the order number and the six request flags in OrderHead, and
		/// listprint holds the PrintingModel result for each document. ordermessage is always
		/// shown, custmessage only when it has text. The context must be an Activity, because it is
		/// cast for RunOnUiThread and finished on close.
		/// </summary>
		public void DisplayPrintEmailDialog(Context context, Order o, List<PrintingModel> listprint, string ordermessage, string custmessage)
		{
			if (myDialog != null)
				myDialog = null;

			myDialog = new PrintEmailDialog(context);

			myDialog.SetTitle("Info");
			myDialog.SetCanceledOnTouchOutside(false);
			myDialog.SetContentView(Resource.Layout.customer_msg_with_print_email);

			orderMessage = myDialog.FindViewById<TextView>(Resource.Id.orderWithoutCustMessageTV);
			customerMessage = myDialog.FindViewById<TextView>(Resource.Id.customerMessageTV);
			customerStatusLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.customerStatusLayout);
			orderAckPrintLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.orderAkPrintLayout);
			orderAckEmailLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.orderAckEmailMainLayout);
			deliveryNotePrintLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.deliveryNotePrintLayout);
			deliveryNoteEmailLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.deliveryNoteEmailMainLayout);
			picklistPrintlayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.picklistPrintLayout);
			picklistEmailLayout = myDialog.FindViewById<RelativeLayout>(Resource.Id.picklistEmailMainLayout);

			orderAckCheckBoxPrint = myDialog.FindViewById<CheckBox>(Resource.Id.orderAckPrintCheckbox);
			orderAckEmailCheckBox = myDialog.FindViewById<CheckBox>(Resource.Id.orderAckEmailCheckbox);
			deliverynotePrintCheckbox = myDialog.FindViewById<CheckBox>(Resource.Id.deliverynotePrintCheckbox);
			deliverynoteEmailCheckbox = myDialog.FindViewById<CheckBox>(Resource.Id.deliverynoteEmailCheckbox);
			picklistPrintCheckBox = myDialog.FindViewById<CheckBox>(Resource.Id.picklistPrintCheckbox);
			picklistEmailCheckbox = myDialog.FindViewById<CheckBox>(Resource.Id.picklistEmailCheckbox);

			orderAckPrintBtn = myDialog.FindViewById<Button>(Resource.Id.orderAckPrintBtn);
			orderAckEmailBtn = myDialog.FindViewById<Button>(Resource.Id.orderAckEmailBtn);
			deliverynotePrintBtn = myDialog.FindViewById<Button>(Resource.Id.deliverynotePrintBtn);
			deliverynoteEmailtBtn = myDialog.FindViewById<Button>(Resource.Id.deliverynoteEmailBtn);
			picklistPrintBtn = myDialog.FindViewById<Button>(Resource.Id.picklistPrintBtn);
			picklistEmailBtn = myDialog.FindViewById<Button>(Resource.Id.picklistEmailBtn);
			closeBtn = myDialog.FindViewById<Button>(Resource.Id.okBtn);

			// Every section starts hidden. Only those whose OrderHead flag is true are made
			// visible in the UI-thread block below, and the customer status row only when
			// custmessage has text.
			orderAckPrintLayout.Visibility = ViewStates.Gone;
			orderAckEmailLayout.Visibility = ViewStates.Gone;
			deliveryNotePrintLayout.Visibility = ViewStates.Gone;
			deliveryNoteEmailLayout.Visibility = ViewStates.Gone;
			picklistPrintlayout.Visibility = ViewStates.Gone;
			picklistEmailLayout.Visibility = ViewStates.Gone;
			customerStatusLayout.Visibility = ViewStates.Gone;

			orderAckCheckBoxPrint.Enabled = false;
			orderAckEmailCheckBox.Enabled = false;
			deliverynotePrintCheckbox.Enabled = false;
			deliverynoteEmailCheckbox.Enabled = false;
			picklistPrintCheckBox.Enabled = false;
			picklistEmailCheckbox.Enabled = false;



			if (!string.IsNullOrEmpty(custmessage))
			{
				customerStatusLayout.Visibility = ViewStates.Visible;
				customerMessage.Text = custmessage;
			}

			orderMessage.Text = ordermessage;

			#region events

			// print order acknowledgement again
			orderAckPrintBtn.Click += async(c, d) =>
			{
				// Each handler captures o, listprint and context from this call, so every retry
				// acts on the same order and result list that built the dialog.
				await PrintAgainOA(o, listprint, context);
			};

			// email order acknowledgement again
			orderAckEmailBtn.Click += async (c, d) =>
			{
				await EmailAgainOA(o, listprint, context);
			};

			// print deliverynote again
			deliverynotePrintBtn.Click += async(c, d) =>
			{
				await PrintAgainDN(o, listprint, context);
			};
		
			// email delivery note again
			deliverynoteEmailtBtn.Click += async (c, d) =>
			{
				await EmailAgainDN(o, listprint, context);
			};
		
			// print picklist again
			picklistPrintBtn.Click += async(c, d) =>
			{
				await PrintAgainPL(o, listprint, context);
			};
			
			// email picklist again
			picklistEmailBtn.Click += async (c, d) =>
			{
				await EmailAgainPL(o, listprint, context);
			};
			// When the host's type is exactly OrderEntryCreateOrder (type equality, so subclasses
			// do not match) and the delivery module is on, this first opens delivery signing for
			// the new order. Then it dismisses the order, the dialog and the activity.
			closeBtn.Click += async (c, d) =>
			{
				var activity = context as Activity;
				if (activity.GetType() == typeof(OrderEntryCreateOrder))
				{
					if (Globals.Instance.OpenDeliveryModule)
					{
						try
						{
							// Reloads the order by its number for the delivery screen. A null
							// result skips the navigation, but the close steps below still run.
							var createdOrder = await ApplicationController.GetSingleOrderForDelivery(context, o.OrderHead.ordernr.ToString());
							if (createdOrder != null)
							{
								// The order reaches DeliverySignatureOrderDetails as a JSON string
								// under the orderToDeliver extra; the customer email is added only
								// when present.
								string orderToDeliver = JsonConvert.SerializeObject(createdOrder);
								var intent = new Intent(context, typeof(DeliverySignatureOrderDetails));
								// NewTask is needed because the activity is started from the
								// application context rather than from an activity.
								intent.AddFlags(ActivityFlags.NewTask);
								intent.PutExtra("orderToDeliver", orderToDeliver);
								//email address for delivery
								if (!string.IsNullOrEmpty(createdOrder.CustomerEmail))
								{
									intent.PutExtra("DeliveryCustomerEmail", createdOrder.CustomerEmail);
								}
								global::Android.App.Application.Context.StartActivity(intent);
							}
						}
						catch (Exception ex)
						{
							((Activity)context).RunOnUiThread(() => {
								// A failure in loading or starting is shown as a short toast on
								// the UI thread and does not stop the close steps that follow.
								Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
							});

						}
					}


				}
				((Activity)context).RunOnUiThread(() => {
					// Runs after the optional navigation, so the order is dismissed and the
					// activity finished whether or not delivery signing was opened.
					OrderHelper.DismissOrder(o.Id);
					myDialog.Dismiss();
					activity.Finish();

				});
			
			};

			// when the back button on the device is pressed
			(myDialog as PrintEmailDialog).BackPress += (c, d) =>
			{
				// Unlike the close button, the back key skips the delivery navigation and the
				// explicit Dismiss; base.OnBackPressed closes the dialog after this handler
				// returns.
				var activity = context as Activity;
				OrderHelper.DismissOrder(o.Id);
				activity.Finish();
			};
		
			#endregion events
		
			((Activity)context).RunOnUiThread(() =>
			{
				// GetValueOrDefault(false) treats a missing flag as not requested. For each
				// requested document, the first PrintingModel flagged for it supplies the result.
				// A true result checks the box and disables the retry button; a false result
				// leaves the button enabled. For example, a printed order acknowledgement shows a
				// checked box and a greyed button.
				if (o.OrderHead.ordererkannande_skriv_ut.GetValueOrDefault(false))
				{
					var pMOrderAck = listprint.Where(x => x.OrderAckPrintDocument).FirstOrDefault();
					orderAckPrintBtn.Enabled = pMOrderAck.OrderAck_Printed_Result ? false : true;
					orderAckCheckBoxPrint.Checked = pMOrderAck.OrderAck_Printed_Result;
					orderAckPrintLayout.Visibility = ViewStates.Visible;
				}
				if (o.OrderHead.ordererkannande_skicka_epost.GetValueOrDefault(false))
				{
					var pMOrderAck = listprint.Where(x => x.OrderAckSendEmail).FirstOrDefault();
					orderAckEmailBtn.Enabled = pMOrderAck.OrderAckEmail_Sent_Result ? false : true;
					orderAckEmailCheckBox.Checked = pMOrderAck.OrderAckEmail_Sent_Result;
					orderAckEmailLayout.Visibility = ViewStates.Visible;
				}
				if (o.OrderHead.foljesedel_skriv_ut.GetValueOrDefault(false))
				{
					var pModel = listprint.Where(x => x.DeliveryNotePrintDocument).FirstOrDefault();
					deliverynotePrintBtn.Enabled = pModel.DeliveryNote_Printed_Result ? false : true;
					deliverynotePrintCheckbox.Checked = pModel.DeliveryNote_Printed_Result;
					deliveryNotePrintLayout.Visibility = ViewStates.Visible;
				}
				if (o.OrderHead.foljesedel_skicka_epost.GetValueOrDefault(false))
				{
					var pModel = listprint.Where(x => x.DeliveryNoteSendEmail).FirstOrDefault();
					deliverynoteEmailtBtn.Enabled = pModel.DeliveryNote_Email_Sent_Result ? false : true;
					deliverynoteEmailCheckbox.Checked = pModel.DeliveryNote_Email_Sent_Result;
					deliveryNoteEmailLayout.Visibility = ViewStates.Visible;
				}
				if (o.OrderHead.plocklista_skriv_ut.GetValueOrDefault(false))
				{
					var pModel = listprint.Where(x => x.PickListPrintDocument).FirstOrDefault();
					picklistPrintBtn.Enabled = pModel.PickList_Printed_Result ? false : true;
					picklistPrintCheckBox.Checked = pModel.PickList_Printed_Result;
					picklistPrintlayout.Visibility = ViewStates.Visible;

				}
				if (o.OrderHead.plocklista_skicka_epost.GetValueOrDefault(false))
				{
					var pModel = listprint.Where(x => x.PickListSendEmail).FirstOrDefault();
					picklistEmailBtn.Enabled = pModel.PickList_Email_Sent_Result ? false : true;
					picklistEmailCheckbox.Checked = pModel.PickList_Email_Sent_Result;
					picklistEmailLayout.Visibility = ViewStates.Visible;
				}
				// Shown only after all sections are set, so the dialog opens in its final layout.
				myDialog.Show();
				
			});
		}

		/// <summary>
		/// Print order acknowledgement again
		/// </summary>
		async Task PrintAgainOA(Order o, List<PrintingModel> listprint, Context context)
		{
			// A fresh StringBuilder is passed and its contents are not read here; only the boolean
			// result drives the checkbox and the toast. On failure the box is set false, so an
			// earlier success does not stay checked.
			if (await OrderHelper.PrintOrderAck(o, new StringBuilder(), listprint))
			{
				orderAckCheckBoxPrint.Checked = true;
				Toast.MakeText(context, "Ordererkännande - utskrift OK", ToastLength.Long).Show();

			}
			else
			{
				orderAckCheckBoxPrint.Checked = false;
				Toast.MakeText(context, "Ordererkännande - det gick inte att skriva ut", ToastLength.Long).Show();

			}
		}

		/// <summary>
		/// Email order acknowledgement again
		/// </summary>
		async Task EmailAgainOA(Order o, List<PrintingModel> listprint, Context context)
		{
			// Same pattern as PrintAgainOA, with OrderHelper.EmailOrderAck and the order
			// acknowledgement email checkbox.
			if (await OrderHelper.EmailOrderAck(o, new StringBuilder(), listprint))
			{
				orderAckEmailCheckBox.Checked = true;
				Toast.MakeText(context, "Ordererkännande - e-post OK", ToastLength.Long).Show();
			}
			else
			{
				orderAckEmailCheckBox.Checked = false;
				Toast.MakeText(context, "Ordererkännande - det gick inte att skicka e-post", ToastLength.Long).Show();

			}
		}

		/// <summary>
		/// Print deliverynote again
		/// </summary>
		async Task PrintAgainDN(Order o, List<PrintingModel> listprint, Context context)
		{
			// Same pattern, with OrderHelper.DeliveryNotePrint and the delivery note print
			// checkbox.
			if (await OrderHelper.DeliveryNotePrint(o, new StringBuilder(), listprint))
			{
				deliverynotePrintCheckbox.Checked = true;
				Toast.MakeText(context, "Följesedel - utskrift OK", ToastLength.Long).Show();

			}
			else
			{
				deliverynotePrintCheckbox.Checked = false;
				Toast.MakeText(context, "Följesedel - det gick inte att skriva ut", ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Email delivery note again
		/// </summary>
		async Task EmailAgainDN(Order o, List<PrintingModel> listprint, Context context)
		{
			// Same pattern, with OrderHelper.DeliveryNoteEmail and the delivery note email
			// checkbox.
			if (await OrderHelper.DeliveryNoteEmail(o, new StringBuilder(), listprint))
			{
				deliverynoteEmailCheckbox.Checked = true;
				Toast.MakeText(context, "Följesedel - e-post OK", ToastLength.Long).Show();
			}
			else
			{
				deliverynoteEmailCheckbox.Checked = false;
				Toast.MakeText(context, "Följesedeln - det gick inte att skicka e-post", ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Print picklist again
		/// </summary>
		async Task PrintAgainPL(Order o, List<PrintingModel> listprint, Context context)
		{
			// Same pattern, with OrderHelper.PicklistPrint and the pick list print checkbox.
			if (await OrderHelper.PicklistPrint(o, new StringBuilder(), listprint))
			{
				picklistPrintCheckBox.Checked = true;
				Toast.MakeText(context, "Plocklista - utskrift OK", ToastLength.Long).Show();
			}
			else
			{
				picklistPrintCheckBox.Checked = false;
				Toast.MakeText(context, "Plocklista - det gick inte att skriva ut", ToastLength.Long).Show();

			}
		}

		/// <summary>
		/// Email picklist again
		/// </summary>
		async Task EmailAgainPL(Order o, List<PrintingModel> listprint, Context context)
		{
			// Same pattern, with OrderHelper.PicklistEmail and the pick list email checkbox.
			if (await OrderHelper.PicklistEmail(o, new StringBuilder(), listprint))
			{
				picklistEmailCheckbox.Checked = true;
				Toast.MakeText(context, "Plocklista - e-post OK", ToastLength.Long).Show();
			}
			else
			{
				picklistEmailCheckbox.Checked = false;
				Toast.MakeText(context, "Plocklista - det gick inte att skicka e-post", ToastLength.Long).Show();
			}
		}


		#region IDisposable implementation
		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool nested)
		{
			// Disposes the dialog only if one was created, and swallows any exception its Dispose
			// throws.
			if (myDialog != null)
			{
				try
				{
					myDialog.Dispose();

				}
				catch (Exception)
				{
				}

			}
		}
		#endregion IDisposable implementation

	}
}
