using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralCommandParser']"
	[Register ("com/mivadex/starioextension/IPeripheralCommandParser", "", "Com.Mivadex.Starioextension.IPeripheralCommandParserInvoker")]
	public interface IPeripheralCommandParser : global::Android.Runtime.IJavaObject, IDisposable
	{


		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralCommandParser']/method[@name='createReceiveCommands' and count(parameter)=0]"
		[Register ("createReceiveCommands", "()[B", "GetCreateReceiveCommandsHandler:Com.Mivadex.Starioextension.IPeripheralCommandParserInvoker, StarExtendedLibrary")]
		byte[] CreateReceiveCommands ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralCommandParser']/method[@name='createSendCommands' and count(parameter)=0]"
		[Register ("createSendCommands", "()[B", "GetCreateSendCommandsHandler:Com.Mivadex.Starioextension.IPeripheralCommandParserInvoker, StarExtendedLibrary")]
		byte[] CreateSendCommands ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IPeripheralCommandParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("parse", "([BI)Lcom/mivadex/starioextension/IPeripheralCommandParser$ParseResult;", "GetParse_arrayBIHandler:Com.Mivadex.Starioextension.IPeripheralCommandParserInvoker, StarExtendedLibrary")]
		Java.Lang.Enum Parse (byte[] p0, int p1);

	}
}
