using System;
using Android.Runtime;

namespace Com.Mivadex.Starioextension
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']"
	[Register ("com/mivadex/starioextension/IScaleCommandBuilder", "", "Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker")]
	public interface IScaleCommandBuilder : global::Android.Runtime.IJavaObject, IDisposable
	{


		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='append' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("append", "(B)V", "GetAppend_BHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		void Append (sbyte p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='append' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("append", "([B)V", "GetAppend_arrayBHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		void Append (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='appendUnitChange' and count(parameter)=0]"
		[Register ("appendUnitChange", "()V", "GetAppendUnitChangeHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		void AppendUnitChange ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='appendZeroClear' and count(parameter)=0]"
		[Register ("appendZeroClear", "()V", "GetAppendZeroClearHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		void AppendZeroClear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='getCommands' and count(parameter)=0]"
		[Register ("getCommands", "()[B", "GetGetCommandsHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		byte[] GetCommands ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mivadex.starioextension']/interface[@name='IScaleCommandBuilder']/method[@name='getPassThroughCommands' and count(parameter)=0]"
		[Register ("getPassThroughCommands", "()[B", "GetGetPassThroughCommandsHandler:Com.Mivadex.Starioextension.IScaleCommandBuilderInvoker, StarExtendedLibrary")]
		byte[] GetPassThroughCommands ();

	}
}
