/*
 * Client-side stub for a remote logistics service: each public method packs its arguments into a
 * request message, sends it through the client channel and unpacks the reply. Every call runs the
 * same sequence on one message from __GetMessage: InitializeRequestMessage with LibLogistik2s, the
 * active interface name and the operation name, then one write per argument, FinalizeMessage,
 * Dispatch on __ClientChannel, reads of Result and any out values, and finally Clear. The base
 * Proxy receives the message, channel or remote service through the constructors, and this class
 * keeps no state of its own. Each value is written and read under a string literal, so those
 * literals, not the C# parameter names, define what goes on the wire.
 */
using System;
using System.IO;
using BranoMex.SDK.Types;
namespace Logistik
{
	
	
	/// <summary>
	/// Implements ILogistik_SPCS_Server and IROService by forwarding each operation as one request
	/// and reply. Every operation is virtual, so a subclass can intercept a single call and keep
	/// the rest as they are.
	/// </summary>
	public class Logistik_SPCS_Server_Proxy: BranoMex.SDK.Proxy, ILogistik_SPCS_Server, BranoMex.SDK.IROService
	{
		
		/// <summary>
		/// Hands an existing message object and client channel to the base Proxy. The methods below
		/// send every request through __ClientChannel.
		/// </summary>
		public Logistik_SPCS_Server_Proxy(BranoMex.SDK.IMessage aMessage, BranoMex.SDK.IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// Same as the message-and-channel constructor, but also passes aOverrideInterfaceName to
		/// the base. The requests take their interface name from __GetActiveInterfaceName, not from
		/// __GetInterfaceName directly.
		/// </summary>
		public Logistik_SPCS_Server_Proxy(BranoMex.SDK.IMessage aMessage, BranoMex.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Lets the base Proxy set itself up from an IRemoteService instead of an explicit message
		/// and channel pair.
		/// </summary>
		public Logistik_SPCS_Server_Proxy(BranoMex.SDK.IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}
		
		/// <summary>
		/// Combines the IRemoteService setup with an override interface name, both handled by the
		/// base.
		/// </summary>
		public Logistik_SPCS_Server_Proxy(BranoMex.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Gets the remote interface name that this proxy instance connects to.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			// Fixed interface name for this proxy. The request lines below do not use it directly;
			// they pass __GetActiveInterfaceName from the base.
			return "Logistik_SPCS_Server";
		}
		
		/// <summary>
		/// AterrapporteraOrder
		/// </summary>
		public virtual bool AterrapporteraOrder(string accesskey, string Ordernr, Logistik.TKolli[] kolli, string aprinter, System.DateTime skickas)
		{
			// The message taken here is written, dispatched and read as one object until Clear, so
			// the steps below must stay in this order.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			// The operation name literal selects the remote method, and renaming the C# method
			// does not change it.
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrder");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Ordernr", Ordernr);
			// The TKolli array is not a primitive, so it goes through the typed Write with the
			// Default streaming format instead of a WriteXxx helper.
			__local_message.Write(@"kolli", kolli, typeof(Logistik.TKolli[]), BranoMex.SDK.StreamingFormat.Default);
			__local_message.WriteWideString(@"aprinter", aprinter);
			__local_message.WriteDateTime(@"skickas", skickas);
			// Completes the request after the fifth and last argument, so Dispatch sends
			// accesskey, Ordernr, kolli, aprinter and skickas together.
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Result is read from the same message right after Dispatch, so the reply must already
			// be in it when Dispatch returns.
			bool __result = __local_message.ReadBoolean(@"Result");
			// __result is a bool copy, so clearing the message cannot change the value that is
			// returned.
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// AterrapporteraOrderLeverans
		/// </summary>
		public virtual bool AterrapporteraOrderLeverans(System.Int32 orderno, Logistik.TLogOrder orderdata, string aPrinter)
		{
			// This overload of order reporting identifies the order by an Int32 orderno, whereas
			// AterrapporteraOrder sends a string Ordernr.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrderLeverans");
			__local_message.WriteInt32(@"orderno", orderno);
			// orderdata is a TLogOrder, the same type that HamtaOrder and getOrderForDelivery
			// return.
			__local_message.Write(@"orderdata", orderdata, typeof(Logistik.TLogOrder), BranoMex.SDK.StreamingFormat.Default);
			__local_message.WriteWideString(@"aPrinter", aPrinter);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// If Dispatch throws, this read and the Clear below are skipped and the exception
			// reaches the caller.
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// AterrapporteraOrderrad
		/// </summary>
		public virtual int AterrapporteraOrderrad(string accesskey, Logistik.TAterrapportMode AterrapportMode, string Artnr, double Antal, System.Int32 Ordernr, System.Int32 Orderrad, string Batchnr, string Serienr, string Bastfore)
		{
			// Nine arguments are written in the same order as the signature.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AterrapporteraOrderrad");
			__local_message.WriteWideString(@"accesskey", accesskey);
			// AterrapportMode is a TAterrapportMode value written with the typed Write, not as a
			// number or string.
			__local_message.Write(@"AterrapportMode", AterrapportMode, typeof(Logistik.TAterrapportMode), BranoMex.SDK.StreamingFormat.Default);
			__local_message.WriteWideString(@"Artnr", Artnr);
			// Antal is written as a double, so fractional quantities such as 2.5 reach the server
			// unchanged.
			__local_message.WriteDouble(@"Antal", Antal);
			__local_message.WriteInt32(@"Ordernr", Ordernr);
			__local_message.WriteInt32(@"Orderrad", Orderrad);
			__local_message.WriteWideString(@"Batchnr", Batchnr);
			__local_message.WriteWideString(@"Serienr", Serienr);
			__local_message.WriteWideString(@"Bastfore", Bastfore);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// This operation replies with an Int32 Result rather than a bool, and its meaning is
			// not interpreted here.
			System.Int32 __result = __local_message.ReadInt32(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// AvbrytPlockningOrder
		/// </summary>
		public virtual bool AvbrytPlockningOrder(string accesskey, string Ordernr)
		{
			// Sends only the access key and the order number as strings.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"AvbrytPlockningOrder");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Ordernr", Ordernr);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the bool answer to the cancel request under the Result name.
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetBookingRowFor
		/// </summary>
		public virtual Logistik.TGetBookingRowForResponse GetBookingRowFor(Logistik.TGetBookingRowForRequest request)
		{
			// Request/response call: one TGetBookingRowForRequest object carries every input,
			// including any access key it holds.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetBookingRowFor");
			__local_message.Write(@"request", request, typeof(Logistik.TGetBookingRowForRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Read returns an object that is cast to TGetBookingRowForResponse. A reply of any
			// other non-null type throws InvalidCastException here, before Clear runs.
			Logistik.TGetBookingRowForResponse __result = (Logistik.TGetBookingRowForResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetBookingRowForResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getBookings
		/// </summary>
		public virtual Logistik.TGetBookingsResponse getBookings(Logistik.TGetBookingsRequest request)
		{
			// Same request/response shape as GetBookingRowFor, with the TGetBookingsRequest and
			// TGetBookingsResponse types.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getBookings");
			__local_message.Write(@"request", request, typeof(Logistik.TGetBookingsRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// The operation literal getBookings starts in lower case, unlike GetBookingRowFor, and
			// has to match on the server exactly as written.
			Logistik.TGetBookingsResponse __result = (Logistik.TGetBookingsResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetBookingsResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getCountryCodes
		/// </summary>
		public virtual Logistik.TCountryCode[] getCountryCodes(string accesskey)
		{
			// Only the access key goes out; the country list comes back whole, with no filter
			// argument.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getCountryCodes");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Nothing here turns a null reply into an empty array, so callers get whatever Read
			// produces.
			Logistik.TCountryCode[] __result = (Logistik.TCountryCode[])(__local_message.Read(@"Result", typeof(Logistik.TCountryCode[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getDispatchers
		/// </summary>
		public virtual Logistik.TDispatcher[] getDispatchers(string accesskey)
		{
			// Lists TDispatcher entries. SetOrderDispatcher later takes a dispatcher as a plain
			// string code.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getDispatchers");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the dispatcher array under the Result name and casts it to TDispatcher[].
			Logistik.TDispatcher[] __result = (Logistik.TDispatcher[])(__local_message.Read(@"Result", typeof(Logistik.TDispatcher[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getFoljesedelPrintdata
		/// </summary>
		public virtual Logistik.TPrintTemplate getFoljesedelPrintdata(string ordernr, Logistik.TPrintTemplateParam[] parameterlist)
		{
			// Unlike most operations, this one writes no accesskey; only the order number and the
			// parameter list are sent.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getFoljesedelPrintdata");
			__local_message.WriteWideString(@"ordernr", ordernr);
			// parameterlist is a TPrintTemplateParam array sent with the Default format. An empty
			// array is still written as the parameterlist value.
			__local_message.Write(@"parameterlist", parameterlist, typeof(Logistik.TPrintTemplateParam[]), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TPrintTemplate __result = (Logistik.TPrintTemplate)(__local_message.Read(@"Result", typeof(Logistik.TPrintTemplate), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getFoljesedelPrintImage
		/// </summary>
		public virtual Logistik.TPrintTemplateImage getFoljesedelPrintImage(System.Int32 orderno, string imagetitle)
		{
			// Here the order number is an Int32 orderno, while getFoljesedelPrintdata takes a
			// string ordernr.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getFoljesedelPrintImage");
			__local_message.WriteInt32(@"orderno", orderno);
			// imagetitle picks the image within the order, and no access key is sent with it.
			__local_message.WriteWideString(@"imagetitle", imagetitle);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TPrintTemplateImage __result = (Logistik.TPrintTemplateImage)(__local_message.Read(@"Result", typeof(Logistik.TPrintTemplateImage), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getGridProperties
		/// </summary>
		public virtual Logistik.TGridProperty[] getGridProperties()
		{
			// Takes no arguments, so the request holds only the library, interface and operation
			// names.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getGridProperties");
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the TGridProperty array under the Result name and casts it.
			Logistik.TGridProperty[] __result = (Logistik.TGridProperty[])(__local_message.Read(@"Result", typeof(Logistik.TGridProperty[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetLicenseFeatures
		/// </summary>
		public virtual Logistik.TGetLicenseFeaturesResponse GetLicenseFeatures(Logistik.TGetLicenseFeaturesRequest request)
		{
			// The request object is the only input; any licensing context has to travel inside
			// TGetLicenseFeaturesRequest.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetLicenseFeatures");
			__local_message.Write(@"request", request, typeof(Logistik.TGetLicenseFeaturesRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Cast to TGetLicenseFeaturesResponse; a mismatched reply type throws before Clear.
			Logistik.TGetLicenseFeaturesResponse __result = (Logistik.TGetLicenseFeaturesResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetLicenseFeaturesResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetOfflineArticles
		/// </summary>
		public virtual Logistik.TGetOfflineArticlesResponse GetOfflineArticles(Logistik.TGetOffLineArticlesRequest request)
		{
			// Same request/response shape as the other Get calls, except that the message stream
			// is read once between Dispatch and the Result read.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetOfflineArticles");
			// The request type name spells OffLine with a capital L, while the response type and
			// the operation spell it Offline.
			__local_message.Write(@"request", request, typeof(Logistik.TGetOffLineArticlesRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			System.IO.Stream memberstream = __local_message.GetStream();
			byte[] __memberbuffer = new byte[Math.Max(65000L, memberstream.Length)];
			int __memberbytesread = memberstream.Read(__memberbuffer, 0, ((int)(memberstream.Length)));
			// The typed Result read runs after the stream access above; the response is read by
			// name from the same message.
			Logistik.TGetOfflineArticlesResponse __result = (Logistik.TGetOfflineArticlesResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetOfflineArticlesResponse), BranoMex.SDK.StreamingFormat.Default));
			// Clear runs only when every read above has succeeded.
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getOrderForDelivery
		/// </summary>
		public virtual Logistik.TLogOrder getOrderForDelivery(string accesskey, string ordernr)
		{
			// Sends the access key and a string ordernr; HamtaOrder returns the same TLogOrder
			// type but writes its arguments in the opposite order.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrderForDelivery");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"ordernr", ordernr);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the single order under Result and casts it to TLogOrder.
			Logistik.TLogOrder __result = (Logistik.TLogOrder)(__local_message.Read(@"Result", typeof(Logistik.TLogOrder), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getOrdersForDelivery
		/// </summary>
		public virtual Logistik.TLogOrderinfo[] getOrdersForDelivery(string accesskey, string searchvalue, Logistik.TSearchOrderForDelivery searchfield, out Logistik.TSearchResult searchresult)
		{
			// Search call with an out value: the reply carries both the matching TLogOrderinfo
			// array and a TSearchResult.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrdersForDelivery");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"searchvalue", searchvalue);
			// searchfield is a TSearchOrderForDelivery value and chooses which field searchvalue
			// is matched against.
			__local_message.Write(@"searchfield", searchfield, typeof(Logistik.TSearchOrderForDelivery), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TLogOrderinfo[] __result = (Logistik.TLogOrderinfo[])(__local_message.Read(@"Result", typeof(Logistik.TLogOrderinfo[]), BranoMex.SDK.StreamingFormat.Default));
			// searchresult is read by name after Result. C# requires an out value before a normal
			// return, and if this Read throws, the exception leaves searchresult unset.
			searchresult = (TSearchResult)(__local_message.Read(@"searchresult", typeof(Logistik.TSearchResult), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getOrdersForPick
		/// </summary>
		public virtual Logistik.TLogOrderinfo[] getOrdersForPick(string accesskey, string searchvalue, Logistik.TSearchOrderForPick searchfield, out Logistik.TSearchResult searchresult)
		{
			// Same shape as getOrdersForDelivery, but with the operation name getOrdersForPick and
			// a TSearchOrderForPick searchfield.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getOrdersForPick");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"searchvalue", searchvalue);
			__local_message.Write(@"searchfield", searchfield, typeof(Logistik.TSearchOrderForPick), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TLogOrderinfo[] __result = (Logistik.TLogOrderinfo[])(__local_message.Read(@"Result", typeof(Logistik.TLogOrderinfo[]), BranoMex.SDK.StreamingFormat.Default));
			// The out value is read under the literal searchresult, which must match the name in
			// the reply.
			searchresult = (TSearchResult)(__local_message.Read(@"searchresult", typeof(Logistik.TSearchResult), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getPackageTypes
		/// </summary>
		public virtual Logistik.TPackageType[] getPackageTypes(string accesskey)
		{
			// Only the access key is sent, and the full TPackageType list comes back.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getPackageTypes");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the package types under the Result name and casts them to TPackageType[].
			Logistik.TPackageType[] __result = (Logistik.TPackageType[])(__local_message.Read(@"Result", typeof(Logistik.TPackageType[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getPrinterList
		/// </summary>
		public virtual string[] getPrinterList()
		{
			// Takes no arguments and no access key.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getPrinterList");
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// This is the only read here that uses the AnsiString streaming format; every string
			// sent in this class goes out with WriteWideString.
			string[] __result = (string[])(__local_message.Read(@"Result", typeof(string[]), BranoMex.SDK.StreamingFormat.AnsiString));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetProfitCentres
		/// </summary>
		public virtual Logistik.TGetProfitCentresReponse GetProfitCentres(Logistik.TGetProfitCentresRequest request)
		{
			// The response type is TGetProfitCentresReponse as named, and both the cast and the
			// typeof below must use that exact name.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetProfitCentres");
			__local_message.Write(@"request", request, typeof(Logistik.TGetProfitCentresRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the profit centre reply under Result and casts it to TGetProfitCentresReponse.
			Logistik.TGetProfitCentresReponse __result = (Logistik.TGetProfitCentresReponse)(__local_message.Read(@"Result", typeof(Logistik.TGetProfitCentresReponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetProjects
		/// </summary>
		public virtual Logistik.TGetProjectsResponse GetProjects(Logistik.TGetProjectsRequest request)
		{
			// The whole TGetProjectsRequest object is sent with the Default format.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetProjects");
			__local_message.Write(@"request", request, typeof(Logistik.TGetProjectsRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the projects reply under Result and casts it to TGetProjectsResponse.
			Logistik.TGetProjectsResponse __result = (Logistik.TGetProjectsResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetProjectsResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getServerVersion
		/// </summary>
		public virtual Logistik.TVersionInfo getServerVersion()
		{
			// Needs no access key or arguments, so a caller can use it before LogIn.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getServerVersion");
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads a single TVersionInfo under the Result name.
			Logistik.TVersionInfo __result = (Logistik.TVersionInfo)(__local_message.Read(@"Result", typeof(Logistik.TVersionInfo), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getSettings
		/// </summary>
		public virtual Logistik.TProperty[] getSettings(string accesskey)
		{
			// Returns settings as a generic TProperty array, whereas getWellDefinedSettings
			// returns one typed TServerDefinedSettings object.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getSettings");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the settings array under Result and casts it to TProperty[].
			Logistik.TProperty[] __result = (Logistik.TProperty[])(__local_message.Read(@"Result", typeof(Logistik.TProperty[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getSupplierReferences
		/// </summary>
		public virtual Logistik.TReferens[] getSupplierReferences(string accesskey, string supplierno)
		{
			// supplierno is a string, and the same access key is written first as in most calls.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getSupplierReferences");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"supplierno", supplierno);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the TReferens array for that supplier under the Result name.
			Logistik.TReferens[] __result = (Logistik.TReferens[])(__local_message.Read(@"Result", typeof(Logistik.TReferens[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// GetWaysOfDelivery
		/// </summary>
		public virtual Logistik.TGetWaysOfDeliveryResponse GetWaysOfDelivery(Logistik.TGetWaysOfDeliveryRequest request)
		{
			// Lists ways of delivery. SetOrderWayOfDelivery takes a way of delivery as a plain
			// string.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"GetWaysOfDelivery");
			__local_message.Write(@"request", request, typeof(Logistik.TGetWaysOfDeliveryRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the reply under Result and casts it to TGetWaysOfDeliveryResponse.
			Logistik.TGetWaysOfDeliveryResponse __result = (Logistik.TGetWaysOfDeliveryResponse)(__local_message.Read(@"Result", typeof(Logistik.TGetWaysOfDeliveryResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// getWellDefinedSettings
		/// </summary>
		public virtual Logistik.TServerDefinedSettings getWellDefinedSettings(string accesskey)
		{
			// Sends the access key only; the reply is one TServerDefinedSettings object.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"getWellDefinedSettings");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads that single settings object under the Result name.
			Logistik.TServerDefinedSettings __result = (Logistik.TServerDefinedSettings)(__local_message.Read(@"Result", typeof(Logistik.TServerDefinedSettings), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// HamtaBest
		/// </summary>
		public virtual Logistik.TBest HamtaBest(string bestnr, string accesskey)
		{
			// The order number bestnr is written before accesskey, reversing the usual order.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"HamtaBest");
			__local_message.WriteWideString(@"bestnr", bestnr);
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the single TBest under Result; SkapaBest takes the same type as input.
			Logistik.TBest __result = (Logistik.TBest)(__local_message.Read(@"Result", typeof(Logistik.TBest), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// HamtaOrder
		/// </summary>
		public virtual Logistik.TLogOrder HamtaOrder(string Ordernr, string accesskey)
		{
			// Like HamtaBest, the order number comes first and accesskey second.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"HamtaOrder");
			__local_message.WriteWideString(@"Ordernr", Ordernr);
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the order as a TLogOrder under the Result name.
			Logistik.TLogOrder __result = (Logistik.TLogOrder)(__local_message.Read(@"Result", typeof(Logistik.TLogOrder), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// InventeraArtikel
		/// </summary>
		public virtual bool InventeraArtikel(string accesskey, string Artnr, double Antal)
		{
			// Sends article number and counted quantity; Antal is a double.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"InventeraArtikel");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Artnr", Artnr);
			__local_message.WriteDouble(@"Antal", Antal);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the bool outcome of the count under Result.
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// InventeraArtikelTillDatabas
		/// </summary>
		public virtual bool InventeraArtikelTillDatabas(string accesskey, string Artnr, string Ben, double Antal, string IDnr)
		{
			// Adds Ben and IDnr to the InventeraArtikel arguments, and the five values are written
			// in signature order.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"InventeraArtikelTillDatabas");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Artnr", Artnr);
			__local_message.WriteWideString(@"Ben", Ben);
			__local_message.WriteDouble(@"Antal", Antal);
			__local_message.WriteWideString(@"IDnr", IDnr);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the bool outcome under the Result name.
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// LogIn
		/// </summary>
		public virtual bool LogIn(Logistik.TROAuth authentication)
		{
			// Takes one TROAuth object instead of an access key and answers with a bool.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"LogIn");
			// The whole authentication object is written with the Default format under the
			// authentication name.
			__local_message.Write(@"authentication", authentication, typeof(Logistik.TROAuth), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// ManuellInleverans
		/// </summary>
		public virtual bool ManuellInleverans(string accesskey, string Artnr, double Antal, string Pris, string Frakt, string Kommentar, string Konto, string Projekt, string Resenhet, System.DateTime Datum)
		{
			// Ten arguments. Pris and Frakt are sent as strings, not numbers, so their formatting
			// is up to the caller.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"ManuellInleverans");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Artnr", Artnr);
			__local_message.WriteDouble(@"Antal", Antal);
			__local_message.WriteWideString(@"Pris", Pris);
			__local_message.WriteWideString(@"Frakt", Frakt);
			__local_message.WriteWideString(@"Kommentar", Kommentar);
			__local_message.WriteWideString(@"Konto", Konto);
			__local_message.WriteWideString(@"Projekt", Projekt);
			__local_message.WriteWideString(@"Resenhet", Resenhet);
			// Datum goes through WriteDateTime, the same call used for skickas in
			// AterrapporteraOrder.
			__local_message.WriteDateTime(@"Datum", Datum);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// ManuellUtleverans
		/// </summary>
		public virtual bool ManuellUtleverans(string accesskey, string Artnr, double Antal, string Kommentar, string Konto, string Resenhet, string Projekt, System.DateTime Datum)
		{
			// Resenhet is written before Projekt here, the reverse of ManuellInleverans, although
			// both are matched by their names.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"ManuellUtleverans");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"Artnr", Artnr);
			__local_message.WriteDouble(@"Antal", Antal);
			__local_message.WriteWideString(@"Kommentar", Kommentar);
			__local_message.WriteWideString(@"Konto", Konto);
			__local_message.WriteWideString(@"Resenhet", Resenhet);
			__local_message.WriteWideString(@"Projekt", Projekt);
			__local_message.WriteDateTime(@"Datum", Datum);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the bool outcome of the delivery under Result.
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SetOrderDispatcher
		/// </summary>
		public virtual void SetOrderDispatcher(string accesskey, string ordernr, string dispatchercode)
		{
			// Void operation: after Dispatch nothing is read, and the message is cleared straight
			// away.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SetOrderDispatcher");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"ordernr", ordernr);
			__local_message.WriteWideString(@"dispatchercode", dispatchercode);
			__local_message.FinalizeMessage();
			// Any reply content is ignored, and only an exception from Dispatch reaches the
			// caller.
			__ClientChannel.Dispatch(__local_message);
			__local_message.Clear();
		}
		
		/// <summary>
		/// SetOrderWayOfDelivery
		/// </summary>
		public virtual void SetOrderWayOfDelivery(string accesskey, string orderno, string wayofdelivery)
		{
			// The order number is a string orderno, and the way of delivery is a plain string
			// value.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SetOrderWayOfDelivery");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"orderno", orderno);
			__local_message.WriteWideString(@"wayofdelivery", wayofdelivery);
			__local_message.FinalizeMessage();
			// As in SetOrderDispatcher, no Result is read before Clear.
			__ClientChannel.Dispatch(__local_message);
			__local_message.Clear();
		}
		
		/// <summary>
		/// SkapaBest
		/// </summary>
		public virtual Logistik.TCreatedBest[] SkapaBest(string accesskey, Logistik.TBest bestallning, Logistik.TCreateBestMode mode)
		{
			// Sends one TBest and a TCreateBestMode, and gets back an array of TCreatedBest, which
			// may hold more than one entry.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkapaBest");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.Write(@"bestallning", bestallning, typeof(Logistik.TBest), BranoMex.SDK.StreamingFormat.Default);
			// mode is a TCreateBestMode value written with the typed Write and the Default format.
			__local_message.Write(@"mode", mode, typeof(Logistik.TCreateBestMode), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TCreatedBest[] __result = (Logistik.TCreatedBest[])(__local_message.Read(@"Result", typeof(Logistik.TCreatedBest[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SkapaInkommandeFS
		/// </summary>
		public virtual int SkapaInkommandeFS(string accesskey, Logistik.TInkommandeFS indata)
		{
			// indata is one TInkommandeFS object, and the server answers with an Int32 Result.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkapaInkommandeFS");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.Write(@"indata", indata, typeof(Logistik.TInkommandeFS), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// The int result is copied out before Clear, so clearing does not affect it.
			int __result = __local_message.ReadInt32(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SkrivUtFoljesedel
		/// </summary>
		public virtual void SkrivUtFoljesedel(string accesskey, string ordernr, bool asLeverans, string aprinter)
		{
			// Void call that triggers a print: asLeverans goes through WriteBoolean and aprinter
			// names the target printer.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SkrivUtFoljesedel");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"ordernr", ordernr);
			__local_message.WriteBoolean(@"asLeverans", asLeverans);
			__local_message.WriteWideString(@"aprinter", aprinter);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// No result is read, so a successful return only means Dispatch did not throw.
			__local_message.Clear();
		}
		
		/// <summary>
		/// SokArtikel
		/// </summary>
		public virtual Logistik.TLogArtikel[] SokArtikel(string Sokvarde, Logistik.TLogArtikelsokFalt Falt, string Accesskey, out Logistik.TSearchResult metadata)
		{
			// Here the access key is written third, after Sokvarde and Falt, and the out value is
			// named metadata.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokArtikel");
			__local_message.WriteWideString(@"Sokvarde", Sokvarde);
			__local_message.Write(@"Falt", Falt, typeof(Logistik.TLogArtikelsokFalt), BranoMex.SDK.StreamingFormat.Default);
			__local_message.WriteWideString(@"Accesskey", Accesskey);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TLogArtikel[] __result = (Logistik.TLogArtikel[])(__local_message.Read(@"Result", typeof(Logistik.TLogArtikel[]), BranoMex.SDK.StreamingFormat.Default));
			// metadata is read by name after Result and cast to TSearchResult, and it is assigned
			// before the method returns normally.
			metadata = (TSearchResult)(__local_message.Read(@"metadata", typeof(Logistik.TSearchResult), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SokArtikelDatabas
		/// </summary>
		public virtual Logistik.TLogArtikel[] SokArtikelDatabas(string Sokvarde, Logistik.TLogArtikelsokFalt Falt, string Accesskey, string LagerID)
		{
			// Like SokArtikel but with an extra LagerID and no TSearchResult out value.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokArtikelDatabas");
			__local_message.WriteWideString(@"Sokvarde", Sokvarde);
			__local_message.Write(@"Falt", Falt, typeof(Logistik.TLogArtikelsokFalt), BranoMex.SDK.StreamingFormat.Default);
			__local_message.WriteWideString(@"Accesskey", Accesskey);
			__local_message.WriteWideString(@"LagerID", LagerID);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the matching articles under Result and casts them to TLogArtikel[].
			Logistik.TLogArtikel[] __result = (Logistik.TLogArtikel[])(__local_message.Read(@"Result", typeof(Logistik.TLogArtikel[]), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SokBestallning
		/// </summary>
		public virtual Logistik.TBest[] SokBestallning(string accesskey, string sokvarde, string sokfalt, out Logistik.TSearchResult searchresult)
		{
			// sokfalt is a plain string here, whereas the other search calls pass a typed field
			// selector.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokBestallning");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"sokvarde", sokvarde);
			__local_message.WriteWideString(@"sokfalt", sokfalt);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TBest[] __result = (Logistik.TBest[])(__local_message.Read(@"Result", typeof(Logistik.TBest[]), BranoMex.SDK.StreamingFormat.Default));
			// The out searchresult is filled from the reply after Result, just as in
			// getOrdersForDelivery.
			searchresult = (TSearchResult)(__local_message.Read(@"searchresult", typeof(Logistik.TSearchResult), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// SokLeverantor
		/// </summary>
		public virtual Logistik.TLeverantor[] SokLeverantor(string accesskey, string sokvarde, Logistik.TLevSokFalt sokfalt, out Logistik.TSearchResult searchresult)
		{
			// sokfalt is a TLevSokFalt written with the typed Write.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"SokLeverantor");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"sokvarde", sokvarde);
			__local_message.Write(@"sokfalt", sokfalt, typeof(Logistik.TLevSokFalt), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			Logistik.TLeverantor[] __result = (Logistik.TLeverantor[])(__local_message.Read(@"Result", typeof(Logistik.TLeverantor[]), BranoMex.SDK.StreamingFormat.Default));
			// Reads the search metadata under searchresult after the supplier array.
			searchresult = (TSearchResult)(__local_message.Read(@"searchresult", typeof(Logistik.TSearchResult), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// storeOrderSignature
		/// </summary>
		public virtual bool storeOrderSignature(string orderno, BranoMex.SDK.Types.Binary bitmap)
		{
			// Sends the order number as a string and the signature as a Binary, with no access
			// key.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"storeOrderSignature");
			__local_message.WriteWideString(@"orderno", orderno);
			// Binary is an SDK type, so it goes through the typed Write with the Default format.
			__local_message.Write(@"bitmap", bitmap, typeof(BranoMex.SDK.Types.Binary), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			bool __result = __local_message.ReadBoolean(@"Result");
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// UppdateraLagerplats
		/// </summary>
		public virtual Logistik.TUppdateraLagerplatsResponse UppdateraLagerplats(Logistik.TUppdateraLagerplatsRequest request)
		{
			// The TUppdateraLagerplatsRequest object carries every input for the storage location
			// update.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"UppdateraLagerplats");
			__local_message.Write(@"request", request, typeof(Logistik.TUppdateraLagerplatsRequest), BranoMex.SDK.StreamingFormat.Default);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// Reads the reply under Result and casts it to TUppdateraLagerplatsResponse.
			Logistik.TUppdateraLagerplatsResponse __result = (Logistik.TUppdateraLagerplatsResponse)(__local_message.Read(@"Result", typeof(Logistik.TUppdateraLagerplatsResponse), BranoMex.SDK.StreamingFormat.Default));
			__local_message.Clear();
			return __result;
		}
		
		/// <summary>
		/// UppdateraStreckkod
		/// </summary>
		public virtual void UppdateraStreckkod(string accesskey, string artnr, string streckkod, string streckkodstyp)
		{
			// Void update: four strings are sent, and the barcode type goes as free text in
			// streckkodstyp.
			BranoMex.SDK.IMessage __local_message = __GetMessage();
			__local_message.InitializeRequestMessage(__ClientChannel, @"LibLogistik2s", __GetActiveInterfaceName(), @"UppdateraStreckkod");
			__local_message.WriteWideString(@"accesskey", accesskey);
			__local_message.WriteWideString(@"artnr", artnr);
			__local_message.WriteWideString(@"streckkod", streckkod);
			__local_message.WriteWideString(@"streckkodstyp", streckkodstyp);
			__local_message.FinalizeMessage();
			__ClientChannel.Dispatch(__local_message);
			// No reply value is read, so errors surface only as exceptions from Dispatch.
			__local_message.Clear();
		}
	}
}
