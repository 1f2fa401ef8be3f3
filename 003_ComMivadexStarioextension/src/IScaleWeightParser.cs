/*
 * Binds a Java scale-weight parser. It inherits the command-creation and parse methods and adds
 * two read-only values, a status and a weight. Each value comes from a Java getter through the
 * invoker type named in the Register attribute.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleWeightParser']"
	[Register ("com/mivadex/starioextension/IScaleWeightParser", "", "Com.Mivadex.Starioextension.IScaleWeightParserInvoker")]
	public interface IScaleWeightParser : global::Android.Runtime.IJavaObject, IDisposable, IPeripheralCommandParser
	{

		/// <summary>
		/// Typed as Java.Lang.Enum, although the Java getter returns
		/// IScaleWeightParser$DisplayedWeightStatus. Callers must cast or compare the returned enum
		/// object themselves.
		/// </summary>
		Java.Lang.Enum Status {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleWeightParser']/method[@name='getStatus' and count(parameter)=0]"
			[Register ("getStatus", "()Lcom/mivadex/starioextension/IScaleWeightParser$DisplayedWeightStatus;", "GetGetStatusHandler:Com.Mivadex.Starioextension.IScaleWeightParserInvoker, StarExtendedLibrary")]
			get;
		}

		/// <summary>
		/// Comes from getWeight() as a Java String, not as a number, so the caller must parse it
		/// before using it numerically.
		/// </summary>
		string Weight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleWeightParser']/method[@name='getWeight' and count(parameter)=0]"
			[Register ("getWeight", "()Ljava/lang/String;", "GetGetWeightHandler:Com.Mivadex.Starioextension.IScaleWeightParserInvoker, StarExtendedLibrary")]
			get;
		}

	}
}
