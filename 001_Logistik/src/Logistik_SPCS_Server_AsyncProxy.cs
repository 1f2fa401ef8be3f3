/*
 * Asynchronous client proxy for the remote interface "Logistik_SPCS_Server". Each remote operation
 * is exposed as a Begin method that builds and sends a request, paired with an End method that
 * unpacks the matching reply. A Begin method takes a message from __GetMessage and initializes it
 * with the service name "LibLogistik2s", the active interface name and the operation name. It then
 * writes every argument under a literal name, finalizes the message and passes it to
 * __ClientChannel.AsyncDispatch along with the caller's callback and user data. The returned
 * IAsyncResult is the only link between the two halves: the caller passes it to the End method of
 * the same operation, which reads "Result" and any out values from its Message and then clears
 * that message. The class declares no fields; the message source, channel and interface name all
 * come through AsyncProxy.
 */
using BranoMex.SDK;

namespace Logistik
{
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("ReSharper", "InconsistentNaming")]
	public class Logistik_SPCS_Server_AsyncProxy : AsyncProxy, ILogistik_SPCS_Server_Async
	{
		/// <summary>
		/// Builds the proxy from an explicit message and client channel, both handed to AsyncProxy.
		/// No override name is given, so the proxy addresses the interface under the name from
		/// __GetInterfaceName.
		/// </summary>
		public Logistik_SPCS_Server_AsyncProxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}

		/// <summary>
		/// Same as the two-argument form, but aOverrideInterfaceName also goes to the base class.
		/// The Begin methods ask __GetActiveInterfaceName for the name to send, not
		/// __GetInterfaceName, so an override given here can take effect in every request.
		/// </summary>
		public Logistik_SPCS_Server_AsyncProxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Builds the proxy from an IRemoteService instead of a separate message and channel; how
		/// those are obtained from it is left to AsyncProxy.
		/// </summary>
		public Logistik_SPCS_Server_AsyncProxy(IRemoteService aRemoteService) : base(aRemoteService)
		{
		}

		/// <summary>
		/// IRemoteService form with an interface name override; the override reaches the requests
		/// the same way as in the message-and-channel constructor.
		/// </summary>
		public Logistik_SPCS_Server_AsyncProxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Supplies the fixed interface name to the base class. No Begin method calls this
		/// directly; each one goes through __GetActiveInterfaceName.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			// Keep this literal in step with the name the server publishes; changing it alters the
			// interface that every request addresses when no override is in force.
			return @"Logistik_SPCS_Server";
		}

		/// <summary>
		/// Starts the AterrapporteraOrder call and returns the IAsyncResult from the channel. That
		/// same object must later be passed to EndAterrapporteraOrder to get the boolean reply.
		/// __Callback and __UserData are not inspected here, only forwarded to AsyncDispatch.
		/// </summary>
		public virtual System.IAsyncResult BeginAterrapporteraOrder(string accesskey, string Ordernr, TKolli[] kolli, string aprinter, System.DateTime skickas, System.AsyncCallback __Callback, object __UserData)
		{
			// Every Begin method follows the same fixed order: get the message, initialize it,
			// write the arguments, finalize it, dispatch it.
			IMessage __Message = __GetMessage();
			// The service name "LibLogistik2s" is the same literal in every operation of this
			// proxy. The fourth argument is the operation name, which in each method equals the
			// method name minus its Begin prefix.
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrder");
			// Arguments are written one by one under literal names, in parameter-list order. The
			// name strings, not the C# parameter names, are what goes into the message, so
			// renaming a parameter does not change the request, but editing a literal does.
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Ordernr", Ordernr);
			// The TKolli array goes through the general Write with its declared type and
			// StreamingFormat.Default. The same applies to every value of the T-prefixed types and
			// to the Binary bitmap in this proxy. Strings, ints, doubles, booleans and dates use
			// their typed writers instead.
			__Message.Write(@"kolli", kolli, typeof(TKolli[]), StreamingFormat.Default);
			__Message.WriteWideString(@"aprinter", aprinter);
			__Message.WriteDateTime(@"skickas", skickas);
			// FinalizeMessage comes after the last write and before AsyncDispatch in every Begin
			// method; any new argument has to be written above it.
			__Message.FinalizeMessage();
			// The channel's IAsyncResult is returned unchanged; it is the token that the End
			// method later casts to reach the response message.
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Completes AterrapporteraOrder. The argument is expected to be the result of
		/// BeginAterrapporteraOrder. Anything that is not an IClientAsyncResult fails the cast with
		/// an InvalidCastException before any read happens.
		/// </summary>
		public virtual bool EndAterrapporteraOrder(System.IAsyncResult __AsyncResult)
		{
			// The response is taken from the async result's Message, not from __GetMessage, so
			// every End method depends on the object that its Begin method returned.
			IMessage __Response = ((IClientAsyncResult)__AsyncResult).Message;
			// The return value is always read under the name "Result"; every End method in this
			// proxy that returns something uses that name.
			var __Result = __Response.ReadBoolean(@"Result");
			// Clear follows the last read in every End method; the value to return has already
			// been copied into __Result by then.
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Unlike BeginAterrapporteraOrder, this call sends an int order number and a whole
		/// TLogOrder plus a printer name, and it writes no accesskey.
		/// </summary>
		public virtual System.IAsyncResult BeginAterrapporteraOrderLeverans(int orderno, TLogOrder orderdata, string aPrinter, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrderLeverans");
			__Message.WriteInt32(@"orderno", orderno);
			__Message.Write(@"orderdata", orderdata, typeof(TLogOrder), StreamingFormat.Default);
			__Message.WriteWideString(@"aPrinter", aPrinter);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the boolean reply of AterrapporteraOrderLeverans; the pattern is the same as in
		/// EndAterrapporteraOrder.
		/// </summary>
		public virtual bool EndAterrapporteraOrderLeverans(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends nine values in parameter order. AterrapportMode goes through the general Write,
		/// Antal through WriteDouble, the order and row numbers through WriteInt32, and the
		/// remaining strings through WriteWideString.
		/// </summary>
		public virtual System.IAsyncResult BeginAterrapporteraOrderrad(string accesskey, TAterrapportMode AterrapportMode, string Artnr, double Antal, int Ordernr, int Orderrad, string Batchnr, string Serienr, string Bastfore, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrderrad");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.Write(@"AterrapportMode", AterrapportMode, typeof(TAterrapportMode), StreamingFormat.Default);
			__Message.WriteWideString(@"Artnr", Artnr);
			__Message.WriteDouble(@"Antal", Antal);
			__Message.WriteInt32(@"Ordernr", Ordernr);
			__Message.WriteInt32(@"Orderrad", Orderrad);
			__Message.WriteWideString(@"Batchnr", Batchnr);
			__Message.WriteWideString(@"Serienr", Serienr);
			__Message.WriteWideString(@"Bastfore", Bastfore);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is an int read with ReadInt32, unlike the boolean replies of the other
		/// Aterrapportera operations.
		/// </summary>
		public virtual int EndAterrapporteraOrderrad(System.IAsyncResult __AsyncResult)
		{
			// Casting through object first leaves the runtime check the same as the direct cast in
			// EndAterrapporteraOrder; a result of another type still throws InvalidCastException.
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadInt32(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends only accesskey and Ordernr, both as strings; here the order number is a string,
		/// while AterrapporteraOrderLeverans takes it as an int.
		/// </summary>
		public virtual System.IAsyncResult BeginAvbrytPlockningOrder(string accesskey, string Ordernr, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AvbrytPlockningOrder");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Ordernr", Ordernr);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply read under "Result" before the message is cleared.
		/// </summary>
		public virtual bool EndAvbrytPlockningOrder(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Request/response shape: one TGetBookingRowForRequest carries all inputs under the name
		/// "request", and the reply is a single TGetBookingRowForResponse.
		/// </summary>
		public virtual System.IAsyncResult BeginGetBookingRowFor(TGetBookingRowForRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetBookingRowFor");
			__Message.Write(@"request", request, typeof(TGetBookingRowForRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		public virtual TGetBookingRowForResponse EndGetBookingRowFor(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			// Read is given the expected type and returns an object, which is then cast to that
			// type; the same read-and-cast is used for every structured reply in this proxy.
			var __Result = (TGetBookingRowForResponse)__Response.Read(@"Result", typeof(TGetBookingRowForResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Same single-request shape as GetBookingRowFor, but the operation name here begins with a
		/// lower-case letter and is sent exactly that way.
		/// </summary>
		public virtual System.IAsyncResult BegingetBookings(TGetBookingsRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getBookings");
			__Message.Write(@"request", request, typeof(TGetBookingsRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TGetBookingsResponse object, read and cast before Clear.
		/// </summary>
		public virtual TGetBookingsResponse EndgetBookings(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetBookingsResponse)__Response.Read(@"Result", typeof(TGetBookingsResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Takes nothing but the accesskey; the reply is an array of TCountryCode.
		/// </summary>
		public virtual System.IAsyncResult BegingetCountryCodes(string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getCountryCodes");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Array replies are read in one call with the array type passed to Read, so the caller
		/// gets the whole array at once.
		/// </summary>
		public virtual TCountryCode[] EndgetCountryCodes(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TCountryCode[])__Response.Read(@"Result", typeof(TCountryCode[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Like getCountryCodes: only the accesskey is sent, and the reply is an array.
		/// </summary>
		public virtual System.IAsyncResult BegingetDispatchers(string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getDispatchers");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the TDispatcher array as read from "Result".
		/// </summary>
		public virtual TDispatcher[] EndgetDispatchers(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TDispatcher[])__Response.Read(@"Result", typeof(TDispatcher[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Writes no accesskey. The order number is a string, and the template parameters go as a
		/// TPrintTemplateParam array under "parameterlist".
		/// </summary>
		public virtual System.IAsyncResult BegingetFoljesedelPrintdata(string ordernr, TPrintTemplateParam[] parameterlist, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getFoljesedelPrintdata");
			__Message.WriteWideString(@"ordernr", ordernr);
			__Message.Write(@"parameterlist", parameterlist, typeof(TPrintTemplateParam[]), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is a single TPrintTemplate.
		/// </summary>
		public virtual TPrintTemplate EndgetFoljesedelPrintdata(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TPrintTemplate)__Response.Read(@"Result", typeof(TPrintTemplate), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Here orderno is an int, while getFoljesedelPrintdata takes ordernr as a string, so
		/// callers must supply the number in the form each operation expects.
		/// </summary>
		public virtual System.IAsyncResult BegingetFoljesedelPrintImage(int orderno, string imagetitle, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getFoljesedelPrintImage");
			__Message.WriteInt32(@"orderno", orderno);
			__Message.WriteWideString(@"imagetitle", imagetitle);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TPrintTemplateImage for the requested image title.
		/// </summary>
		public virtual TPrintTemplateImage EndgetFoljesedelPrintImage(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TPrintTemplateImage)__Response.Read(@"Result", typeof(TPrintTemplateImage), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Takes no arguments; the request holds only what InitializeRequestMessage put into it,
		/// and no accesskey is sent.
		/// </summary>
		public virtual System.IAsyncResult BegingetGridProperties(System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getGridProperties");
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the TGridProperty array from "Result".
		/// </summary>
		public virtual TGridProperty[] EndgetGridProperties(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGridProperty[])__Response.Read(@"Result", typeof(TGridProperty[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Single-request operation; the TGetLicenseFeaturesRequest is the only value written.
		/// </summary>
		public virtual System.IAsyncResult BeginGetLicenseFeatures(TGetLicenseFeaturesRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetLicenseFeatures");
			__Message.Write(@"request", request, typeof(TGetLicenseFeaturesRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TGetLicenseFeaturesResponse.
		/// </summary>
		public virtual TGetLicenseFeaturesResponse EndGetLicenseFeatures(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetLicenseFeaturesResponse)__Response.Read(@"Result", typeof(TGetLicenseFeaturesResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// The request type is spelled TGetOffLineArticlesRequest and the response type
		/// TGetOfflineArticlesResponse; both are used exactly as declared, and the operation name
		/// uses a third spelling.
		/// </summary>
		public virtual System.IAsyncResult BeginGetOfflineArticles(TGetOffLineArticlesRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetOfflineArticles");
			__Message.Write(@"request", request, typeof(TGetOffLineArticlesRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Reads and casts the TGetOfflineArticlesResponse before clearing.
		/// </summary>
		public virtual TGetOfflineArticlesResponse EndGetOfflineArticles(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetOfflineArticlesResponse)__Response.Read(@"Result", typeof(TGetOfflineArticlesResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Fetches one order by its string number; the accesskey is written first, as in most
		/// operations here.
		/// </summary>
		public virtual System.IAsyncResult BegingetOrderForDelivery(string accesskey, string ordernr, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrderForDelivery");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"ordernr", ordernr);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply has the same TLogOrder type that EndHamtaOrder returns and that
		/// BeginAterrapporteraOrderLeverans sends.
		/// </summary>
		public virtual TLogOrder EndgetOrderForDelivery(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogOrder)__Response.Read(@"Result", typeof(TLogOrder), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Search call: searchvalue is the text to look for and searchfield, a
		/// TSearchOrderForDelivery, picks what it is matched against.
		/// </summary>
		public virtual System.IAsyncResult BegingetOrdersForDelivery(string accesskey, string searchvalue, TSearchOrderForDelivery searchfield, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrdersForDelivery");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"searchvalue", searchvalue);
			__Message.Write(@"searchfield", searchfield, typeof(TSearchOrderForDelivery), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Besides the array in "Result", the response carries a TSearchResult under
		/// "searchresult". It is read second and assigned to the out parameter before Clear, so the
		/// out value is always set when the method returns normally.
		/// </summary>
		public virtual TLogOrderinfo[] EndgetOrdersForDelivery(System.IAsyncResult __AsyncResult, out TSearchResult searchresult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogOrderinfo[])__Response.Read(@"Result", typeof(TLogOrderinfo[]), StreamingFormat.Default);
			searchresult = (TSearchResult)__Response.Read(@"searchresult", typeof(TSearchResult), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Same search shape as getOrdersForDelivery, but the field selector is a
		/// TSearchOrderForPick.
		/// </summary>
		public virtual System.IAsyncResult BegingetOrdersForPick(string accesskey, string searchvalue, TSearchOrderForPick searchfield, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrdersForPick");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"searchvalue", searchvalue);
			__Message.Write(@"searchfield", searchfield, typeof(TSearchOrderForPick), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Reads the order array and then the "searchresult" metadata, in that order, before
		/// clearing.
		/// </summary>
		public virtual TLogOrderinfo[] EndgetOrdersForPick(System.IAsyncResult __AsyncResult, out TSearchResult searchresult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogOrderinfo[])__Response.Read(@"Result", typeof(TLogOrderinfo[]), StreamingFormat.Default);
			searchresult = (TSearchResult)__Response.Read(@"searchresult", typeof(TSearchResult), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Only the accesskey is sent; the reply lists the package types.
		/// </summary>
		public virtual System.IAsyncResult BegingetPackageTypes(string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getPackageTypes");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the TPackageType array.
		/// </summary>
		public virtual TPackageType[] EndgetPackageTypes(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TPackageType[])__Response.Read(@"Result", typeof(TPackageType[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Takes no arguments at all, not even an accesskey.
		/// </summary>
		public virtual System.IAsyncResult BegingetPrinterList(System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getPrinterList");
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		public virtual string[] EndgetPrinterList(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			// This is the only read in the proxy that uses StreamingFormat.AnsiString instead of
			// Default, so the printer names are decoded as ANSI strings. The format passed here
			// has to agree with how the server writes this array.
			var __Result = (string[])__Response.Read(@"Result", typeof(string[]), StreamingFormat.AnsiString);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Single-request operation sending a TGetProfitCentresRequest.
		/// </summary>
		public virtual System.IAsyncResult BeginGetProfitCentres(TGetProfitCentresRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetProfitCentres");
			__Message.Write(@"request", request, typeof(TGetProfitCentresRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The response type is spelled TGetProfitCentresReponse and is used exactly as declared.
		/// </summary>
		public virtual TGetProfitCentresReponse EndGetProfitCentres(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetProfitCentresReponse)__Response.Read(@"Result", typeof(TGetProfitCentresReponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Single-request operation sending a TGetProjectsRequest.
		/// </summary>
		public virtual System.IAsyncResult BeginGetProjects(TGetProjectsRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetProjects");
			__Message.Write(@"request", request, typeof(TGetProjectsRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TGetProjectsResponse.
		/// </summary>
		public virtual TGetProjectsResponse EndGetProjects(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetProjectsResponse)__Response.Read(@"Result", typeof(TGetProjectsResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// No arguments and no accesskey, so this call needs nothing from the caller beyond the
		/// channel.
		/// </summary>
		public virtual System.IAsyncResult BegingetServerVersion(System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getServerVersion");
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is a TVersionInfo object read from "Result".
		/// </summary>
		public virtual TVersionInfo EndgetServerVersion(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TVersionInfo)__Response.Read(@"Result", typeof(TVersionInfo), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Only the accesskey is sent.
		/// </summary>
		public virtual System.IAsyncResult BegingetSettings(string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getSettings");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The settings come back as an array of TProperty.
		/// </summary>
		public virtual TProperty[] EndgetSettings(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TProperty[])__Response.Read(@"Result", typeof(TProperty[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends the accesskey and a supplier number, both as strings.
		/// </summary>
		public virtual System.IAsyncResult BegingetSupplierReferences(string accesskey, string supplierno, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getSupplierReferences");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"supplierno", supplierno);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the TReferens array for that supplier.
		/// </summary>
		public virtual TReferens[] EndgetSupplierReferences(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TReferens[])__Response.Read(@"Result", typeof(TReferens[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Single-request operation sending a TGetWaysOfDeliveryRequest.
		/// </summary>
		public virtual System.IAsyncResult BeginGetWaysOfDelivery(TGetWaysOfDeliveryRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetWaysOfDelivery");
			__Message.Write(@"request", request, typeof(TGetWaysOfDeliveryRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TGetWaysOfDeliveryResponse.
		/// </summary>
		public virtual TGetWaysOfDeliveryResponse EndGetWaysOfDelivery(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TGetWaysOfDeliveryResponse)__Response.Read(@"Result", typeof(TGetWaysOfDeliveryResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Only the accesskey is sent; the reply is one settings object, whereas getSettings
		/// returns a property array.
		/// </summary>
		public virtual System.IAsyncResult BegingetWellDefinedSettings(string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getWellDefinedSettings");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Reads the TServerDefinedSettings object and clears the message.
		/// </summary>
		public virtual TServerDefinedSettings EndgetWellDefinedSettings(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TServerDefinedSettings)__Response.Read(@"Result", typeof(TServerDefinedSettings), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Here bestnr is written before accesskey, the reverse of most operations. The writes
		/// follow this parameter list, so both orders must stay as they are when editing.
		/// </summary>
		public virtual System.IAsyncResult BeginHamtaBest(string bestnr, string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"HamtaBest");
			__Message.WriteWideString(@"bestnr", bestnr);
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TBest, the same type that BeginSkapaBest sends and EndSokBestallning
		/// returns as an array.
		/// </summary>
		public virtual TBest EndHamtaBest(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TBest)__Response.Read(@"Result", typeof(TBest), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Like HamtaBest, the order number is written before the accesskey.
		/// </summary>
		public virtual System.IAsyncResult BeginHamtaOrder(string Ordernr, string accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"HamtaOrder");
			__Message.WriteWideString(@"Ordernr", Ordernr);
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Returns the TLogOrder for the given order number.
		/// </summary>
		public virtual TLogOrder EndHamtaOrder(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogOrder)__Response.Read(@"Result", typeof(TLogOrder), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends an article number with a quantity as a double.
		/// </summary>
		public virtual System.IAsyncResult BeginInventeraArtikel(string accesskey, string Artnr, double Antal, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"InventeraArtikel");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Artnr", Artnr);
			__Message.WriteDouble(@"Antal", Antal);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply read under "Result".
		/// </summary>
		public virtual bool EndInventeraArtikel(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Extends InventeraArtikel with Ben and IDnr. The write order is accesskey, Artnr, Ben,
		/// Antal, IDnr, matching the parameter list.
		/// </summary>
		public virtual System.IAsyncResult BeginInventeraArtikelTillDatabas(string accesskey, string Artnr, string Ben, double Antal, string IDnr, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"InventeraArtikelTillDatabas");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Artnr", Artnr);
			__Message.WriteWideString(@"Ben", Ben);
			__Message.WriteDouble(@"Antal", Antal);
			__Message.WriteWideString(@"IDnr", IDnr);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply of InventeraArtikelTillDatabas.
		/// </summary>
		public virtual bool EndInventeraArtikelTillDatabas(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends a TROAuth object under "authentication" instead of an accesskey string.
		/// </summary>
		public virtual System.IAsyncResult BeginLogIn(TROAuth authentication, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"LogIn");
			__Message.Write(@"authentication", authentication, typeof(TROAuth), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The boolean reply is read the same way as in the other boolean End methods.
		/// </summary>
		public virtual bool EndLogIn(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Pris and Frakt are sent as strings, not numbers, while Antal is a double and Datum goes
		/// through WriteDateTime; callers must format prices as text.
		/// </summary>
		public virtual System.IAsyncResult BeginManuellInleverans(string accesskey, string Artnr, double Antal, string Pris, string Frakt, string Kommentar, string Konto, string Projekt, string Resenhet, System.DateTime Datum, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"ManuellInleverans");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Artnr", Artnr);
			__Message.WriteDouble(@"Antal", Antal);
			__Message.WriteWideString(@"Pris", Pris);
			__Message.WriteWideString(@"Frakt", Frakt);
			__Message.WriteWideString(@"Kommentar", Kommentar);
			__Message.WriteWideString(@"Konto", Konto);
			__Message.WriteWideString(@"Projekt", Projekt);
			__Message.WriteWideString(@"Resenhet", Resenhet);
			__Message.WriteDateTime(@"Datum", Datum);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply of ManuellInleverans.
		/// </summary>
		public virtual bool EndManuellInleverans(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Resenhet is written before Projekt here, while ManuellInleverans writes Projekt first;
		/// each operation keeps its own order.
		/// </summary>
		public virtual System.IAsyncResult BeginManuellUtleverans(string accesskey, string Artnr, double Antal, string Kommentar, string Konto, string Resenhet, string Projekt, System.DateTime Datum, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"ManuellUtleverans");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"Artnr", Artnr);
			__Message.WriteDouble(@"Antal", Antal);
			__Message.WriteWideString(@"Kommentar", Kommentar);
			__Message.WriteWideString(@"Konto", Konto);
			__Message.WriteWideString(@"Resenhet", Resenhet);
			__Message.WriteWideString(@"Projekt", Projekt);
			__Message.WriteDateTime(@"Datum", Datum);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply of ManuellUtleverans.
		/// </summary>
		public virtual bool EndManuellUtleverans(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends three strings: accesskey, order number and dispatcher code.
		/// </summary>
		public virtual System.IAsyncResult BeginSetOrderDispatcher(string accesskey, string ordernr, string dispatchercode, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SetOrderDispatcher");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"ordernr", ordernr);
			__Message.WriteWideString(@"dispatchercode", dispatchercode);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Nothing is read. The response message is only taken from the result and cleared, so the
		/// Begin/End pairing holds even for operations that return no value.
		/// </summary>
		public virtual void EndSetOrderDispatcher(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			__Response.Clear();
		}

		/// <summary>
		/// Sends accesskey, the order number as a string and the way of delivery.
		/// </summary>
		public virtual System.IAsyncResult BeginSetOrderWayOfDelivery(string accesskey, string orderno, string wayofdelivery, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SetOrderWayOfDelivery");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"orderno", orderno);
			__Message.WriteWideString(@"wayofdelivery", wayofdelivery);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// No return value; the response is just taken and cleared.
		/// </summary>
		public virtual void EndSetOrderWayOfDelivery(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			__Response.Clear();
		}

		/// <summary>
		/// Sends a TBest together with a TCreateBestMode, both through the general Write.
		/// </summary>
		public virtual System.IAsyncResult BeginSkapaBest(string accesskey, TBest bestallning, TCreateBestMode mode, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkapaBest");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.Write(@"bestallning", bestallning, typeof(TBest), StreamingFormat.Default);
			__Message.Write(@"mode", mode, typeof(TCreateBestMode), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is an array of TCreatedBest, not a single item, so one request can report
		/// several results.
		/// </summary>
		public virtual TCreatedBest[] EndSkapaBest(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TCreatedBest[])__Response.Read(@"Result", typeof(TCreatedBest[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends the accesskey and one TInkommandeFS under "indata".
		/// </summary>
		public virtual System.IAsyncResult BeginSkapaInkommandeFS(string accesskey, TInkommandeFS indata, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkapaInkommandeFS");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.Write(@"indata", indata, typeof(TInkommandeFS), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is an int read with ReadInt32.
		/// </summary>
		public virtual int EndSkapaInkommandeFS(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadInt32(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// asLeverans is the only boolean argument in this proxy and the only value written with
		/// WriteBoolean.
		/// </summary>
		public virtual System.IAsyncResult BeginSkrivUtFoljesedel(string accesskey, string ordernr, bool asLeverans, string aprinter, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkrivUtFoljesedel");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"ordernr", ordernr);
			__Message.WriteBoolean(@"asLeverans", asLeverans);
			__Message.WriteWideString(@"aprinter", aprinter);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// No return value; the response is taken and cleared.
		/// </summary>
		public virtual void EndSkrivUtFoljesedel(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			__Response.Clear();
		}

		/// <summary>
		/// The accesskey parameter is spelled Accesskey here and written under that capitalised
		/// name, after the search value and field rather than first.
		/// </summary>
		public virtual System.IAsyncResult BeginSokArtikel(string Sokvarde, TLogArtikelsokFalt Falt, string Accesskey, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokArtikel");
			__Message.WriteWideString(@"Sokvarde", Sokvarde);
			__Message.Write(@"Falt", Falt, typeof(TLogArtikelsokFalt), StreamingFormat.Default);
			__Message.WriteWideString(@"Accesskey", Accesskey);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The extra value is read under "metadata" rather than "searchresult" as in the other
		/// searches, and it is set before Clear.
		/// </summary>
		public virtual TLogArtikel[] EndSokArtikel(System.IAsyncResult __AsyncResult, out TSearchResult metadata)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogArtikel[])__Response.Read(@"Result", typeof(TLogArtikel[]), StreamingFormat.Default);
			metadata = (TSearchResult)__Response.Read(@"metadata", typeof(TSearchResult), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Same as SokArtikel with an extra LagerID string written last.
		/// </summary>
		public virtual System.IAsyncResult BeginSokArtikelDatabas(string Sokvarde, TLogArtikelsokFalt Falt, string Accesskey, string LagerID, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokArtikelDatabas");
			__Message.WriteWideString(@"Sokvarde", Sokvarde);
			__Message.Write(@"Falt", Falt, typeof(TLogArtikelsokFalt), StreamingFormat.Default);
			__Message.WriteWideString(@"Accesskey", Accesskey);
			__Message.WriteWideString(@"LagerID", LagerID);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Unlike EndSokArtikel, no TSearchResult is read; only the article array comes back.
		/// </summary>
		public virtual TLogArtikel[] EndSokArtikelDatabas(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLogArtikel[])__Response.Read(@"Result", typeof(TLogArtikel[]), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// sokfalt is a plain string here, while SokArtikel and SokLeverantor pass a typed field
		/// selector.
		/// </summary>
		public virtual System.IAsyncResult BeginSokBestallning(string accesskey, string sokvarde, string sokfalt, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokBestallning");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"sokvarde", sokvarde);
			__Message.WriteWideString(@"sokfalt", sokfalt);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Reads the TBest array and then "searchresult" into the out parameter, both before Clear.
		/// </summary>
		public virtual TBest[] EndSokBestallning(System.IAsyncResult __AsyncResult, out TSearchResult searchresult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TBest[])__Response.Read(@"Result", typeof(TBest[]), StreamingFormat.Default);
			searchresult = (TSearchResult)__Response.Read(@"searchresult", typeof(TSearchResult), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Search with a TLevSokFalt selecting the field to match.
		/// </summary>
		public virtual System.IAsyncResult BeginSokLeverantor(string accesskey, string sokvarde, TLevSokFalt sokfalt, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokLeverantor");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"sokvarde", sokvarde);
			__Message.Write(@"sokfalt", sokfalt, typeof(TLevSokFalt), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Reads the supplier array and then the "searchresult" metadata, in that order.
		/// </summary>
		public virtual TLeverantor[] EndSokLeverantor(System.IAsyncResult __AsyncResult, out TSearchResult searchresult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TLeverantor[])__Response.Read(@"Result", typeof(TLeverantor[]), StreamingFormat.Default);
			searchresult = (TSearchResult)__Response.Read(@"searchresult", typeof(TSearchResult), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// The bitmap is an SDK Binary written through the general Write; no accesskey is sent,
		/// only the order number as a string.
		/// </summary>
		public virtual System.IAsyncResult BeginstoreOrderSignature(string orderno, BranoMex.SDK.Types.Binary bitmap, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"storeOrderSignature");
			__Message.WriteWideString(@"orderno", orderno);
			__Message.Write(@"bitmap", bitmap, typeof(BranoMex.SDK.Types.Binary), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// Boolean reply of storeOrderSignature.
		/// </summary>
		public virtual bool EndstoreOrderSignature(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = __Response.ReadBoolean(@"Result");
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Single-request operation sending a TUppdateraLagerplatsRequest.
		/// </summary>
		public virtual System.IAsyncResult BeginUppdateraLagerplats(TUppdateraLagerplatsRequest request, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"UppdateraLagerplats");
			__Message.Write(@"request", request, typeof(TUppdateraLagerplatsRequest), StreamingFormat.Default);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// The reply is one TUppdateraLagerplatsResponse.
		/// </summary>
		public virtual TUppdateraLagerplatsResponse EndUppdateraLagerplats(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			var __Result = (TUppdateraLagerplatsResponse)__Response.Read(@"Result", typeof(TUppdateraLagerplatsResponse), StreamingFormat.Default);
			__Response.Clear();
			return __Result;
		}

		/// <summary>
		/// Sends four strings: accesskey, article number, barcode and barcode type.
		/// </summary>
		public virtual System.IAsyncResult BeginUppdateraStreckkod(string accesskey, string artnr, string streckkod, string streckkodstyp, System.AsyncCallback __Callback, object __UserData)
		{
			IMessage __Message = __GetMessage();
			__Message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"UppdateraStreckkod");
			__Message.WriteWideString(@"accesskey", accesskey);
			__Message.WriteWideString(@"artnr", artnr);
			__Message.WriteWideString(@"streckkod", streckkod);
			__Message.WriteWideString(@"streckkodstyp", streckkodstyp);
			__Message.FinalizeMessage();
			return __ClientChannel.AsyncDispatch(__Message, __Callback, __UserData);
		}

		/// <summary>
		/// No return value; like the other void End methods, it only takes the response and clears
		/// it.
		/// </summary>
		public virtual void EndUppdateraStreckkod(System.IAsyncResult __AsyncResult)
		{
			IMessage __Response = ((IClientAsyncResult)(object)__AsyncResult).Message;
			__Response.Clear();
		}
	}
}
