/*
 * Pairs message and item types with activator classes that construct them, and declares four
 * exception types built on ServerException. Each activator overrides CreateInstance to return a
 * new default-constructed object of one type, so code holding only a TypeActivator reference can
 * create that object without naming its class. The activators for requests and responses derive
 * from TGenericRequest_Activator or TGenericResponse_Activator instead of from TypeActivator
 * directly. The exceptions add no members and pass their constructor arguments unchanged to the
 * base class.
 */
namespace Logistik {
	using System;
	using System.Reflection;
	using BranoMex.SDK;

	/// <summary>
	/// Marked with ActivatorAttribute like every activator in this file; its only work is creating
	/// TGetOfflineArticlesResponse objects.
	/// </summary>
	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetOfflineArticlesResponse_Activator : global::BranoMex.SDK.TypeActivator {
		/// <summary>
		/// The explicit empty parameterless constructor keeps the class creatable with no arguments
		/// even if another constructor is added later, which would otherwise drop the implicit one.
		/// </summary>
		public TGetOfflineArticlesResponse_Activator() {
		}

		/// <summary>
		/// Builds a fresh object on each call rather than returning a shared one, so a caller may
		/// fill or change the result without affecting other callers.
		/// </summary>
		public override global::System.Object CreateInstance() {
			return new TGetOfflineArticlesResponse();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TOfflineArticle_Activator : global::BranoMex.SDK.TypeActivator {
		public TOfflineArticle_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TOfflineArticle();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetBookingsRequest_Activator : Logistik.TGenericRequest_Activator {
		public TGetBookingsRequest_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetBookingsRequest();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetBookingsResponse_Activator : Logistik.TGenericResponse_Activator {
		public TGetBookingsResponse_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetBookingsResponse();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetBookingsItem_Activator : global::BranoMex.SDK.TypeActivator {
		public TGetBookingsItem_Activator() {
		}

		/// <summary>
		/// The returned object is typed as System.Object, so callers must cast it to
		/// TGetBookingsItem to use its members.
		/// </summary>
		public override global::System.Object CreateInstance() {
			return new TGetBookingsItem();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetLicenseFeaturesResponse_Activator : global::BranoMex.SDK.TypeActivator {
		public TGetLicenseFeaturesResponse_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetLicenseFeaturesResponse();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetLicenseFeaturesRequest_Activator : Logistik.TGenericRequest_Activator {
		public TGetLicenseFeaturesRequest_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetLicenseFeaturesRequest();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TTextLine_Activator : global::BranoMex.SDK.TypeActivator {
		public TTextLine_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TTextLine();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetWaysOfDeliveryResponse_Activator : Logistik.TGenericResponse_Activator {
		public TGetWaysOfDeliveryResponse_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetWaysOfDeliveryResponse();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TGetWaysOfDeliveryRequest_Activator : Logistik.TGenericRequest_Activator {
		public TGetWaysOfDeliveryRequest_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TGetWaysOfDeliveryRequest();
		}
	}

	[global::BranoMex.SDK.ActivatorAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class TWayOfDeliveryItem_Activator : global::BranoMex.SDK.TypeActivator {
		public TWayOfDeliveryItem_Activator() {
		}

		public override global::System.Object CreateInstance() {
			return new TWayOfDeliveryItem();
		}
	}

	[global::BranoMex.SDK.RemotableAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true)]
	public class DeliveredException : global::BranoMex.SDK.Types.ServerException {
		/// <summary>
		/// Passes only the message, leaving the FromServer setting to whatever the single-argument
		/// base constructor does.
		/// </summary>
		public DeliveredException (global::System.String @Message) : 
				base(@Message) {
		}

		/// <summary>
		/// The FromServer flag is handed to the base constructor unchanged, letting the creator set
		/// it explicitly.
		/// </summary>
		public DeliveredException (global::System.String @Message, global::System.Boolean @FromServer) : 
				base(@Message, @FromServer) {
		}
	}

	[global::BranoMex.SDK.RemotableAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true)]
	public class PrintException : global::BranoMex.SDK.Types.ServerException {
		public PrintException (global::System.String @Message) : 
				base(@Message) {
		}

		public PrintException (global::System.String @Message, global::System.Boolean @FromServer) : 
				base(@Message, @FromServer) {
		}
	}

	[global::BranoMex.SDK.RemotableAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true)]
	public class ZeroDeliveryException : global::BranoMex.SDK.Types.ServerException {
		public ZeroDeliveryException (global::System.String @Message) : 
				base(@Message) {
		}

		public ZeroDeliveryException (global::System.String @Message, global::System.Boolean @FromServer) : 
				base(@Message, @FromServer) {
		}
	}

	[global::BranoMex.SDK.RemotableAttribute]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true)]
	public class NewException : global::BranoMex.SDK.Types.ServerException {
		public NewException (global::System.String @Message) : 
				base(@Message) {
		}

		public NewException (global::System.String @Message, global::System.Boolean @FromServer) : 
				base(@Message, @FromServer) {
		}
	}
}
