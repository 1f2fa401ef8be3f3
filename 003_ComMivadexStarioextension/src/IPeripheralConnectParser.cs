/*
 * Exposes a Java connection-state parser to C#. It inherits the interface's receive-command,
 * send-command and parse methods and adds one read-only flag. Calls go through the invoker type
 * named in the Register attribute.
 */
using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralConnectParser']"
	[Register ("com/mivadex/starioextension/IPeripheralConnectParser", "", "Com.Mivadex.Starioextension.IPeripheralConnectParserInvoker")]
	public interface IPeripheralConnectParser : global::Android.Runtime.IJavaObject, IDisposable, IPeripheralCommandParser
	{

		/// <summary>
		/// Read through the Java isConnected() getter with signature ()Z. The interface has no
		/// setter, so C# code can only read the flag.
		/// </summary>
		bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralConnectParser']/method[@name='isConnected' and count(parameter)=0]"
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Mivadex.Starioextension.IPeripheralConnectParserInvoker, StarExtendedLibrary")]
			get;
		}

	}
}
