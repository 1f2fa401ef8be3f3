/*
 * Tells the runtime how to find the C# wrapper type for a Java class in the
 * com/mivadex/starioextension package. RegisterPackages hands TypeManager the package prefix
 * together with a converter. When a Java class from that package needs a managed type, the
 * converter builds the name table on first use and Lookup resolves the matching entry. Each entry
 * pairs a Java class name with a C# type name, separated by a colon.
 */
using System;
using Android.Runtime;

using Java.Interop;

namespace Java.Interop {

	internal class __TypeRegistrations {

		/// <summary>
		/// Stays null until the first lookup builds it. Building is not locked, so a concurrent
		/// first call only builds an equal array.
		/// </summary>
		static String[] package_com_mivadex_starioextension_mappings;

		public static void RegisterPackages ()
		{
			// Registration only stores the converter; the table is not built until a lookup needs
			// it.
			TypeManager.RegisterPackages (new [] {"com/mivadex/starioextension"}, new [] {
							new Converter <String, Type> (lookup_com_mivadex_starioextension_package)
						});
		}
		
		static Type Lookup (String[] mappings, String javaType)
		{
			// Returns null when the Java name has no entry, and that null is passed straight back
			// to the caller.
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			// The stored name is not assembly-qualified, so Type.GetType searches only the calling
			// assembly and the core library, and returns null if the type is in neither.
			return Type.GetType (t);
		}
		
		static Type lookup_com_mivadex_starioextension_package (String klass)
		{
			if (package_com_mivadex_starioextension_mappings == null) {
				package_com_mivadex_starioextension_mappings = new String[] {
					"com/mivadex/starioextension/ICommandBuilder$AlignmentPosition:Com.Mivadex.Starioextension.CommandBuilderAlignmentPosition",
					"com/mivadex/starioextension/ICommandBuilder$BarcodeSymbology:Com.Mivadex.Starioextension.CommandBuilderBarcodeSymbology",
					"com/mivadex/starioextension/ICommandBuilder$BarcodeWidth:Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth",
					"com/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation:Com.Mivadex.Starioextension.CommandBuilderBitmapConverterRotation",
					"com/mivadex/starioextension/ICommandBuilder$BlackMarkType:Com.Mivadex.Starioextension.CommandBuilderBlackMarkType",
					"com/mivadex/starioextension/ICommandBuilder$CodePageType:Com.Mivadex.Starioextension.CommandBuilderCodePageType",
					"com/mivadex/starioextension/ICommandBuilder$CutPaperAction:Com.Mivadex.Starioextension.CommandBuilderCutPaperAction",
					"com/mivadex/starioextension/ICommandBuilder$FontStyleType:Com.Mivadex.Starioextension.CommandBuilderFontStyleType",
					"com/mivadex/starioextension/ICommandBuilder$InitializationType:Com.Mivadex.Starioextension.CommandBuilderInitializationType",
					"com/mivadex/starioextension/ICommandBuilder$InternationalType:Com.Mivadex.Starioextension.CommandBuilderInternationalType",
					"com/mivadex/starioextension/ICommandBuilder$LogoSize:Com.Mivadex.Starioextension.CommandBuilderLogoSize",
					"com/mivadex/starioextension/ICommandBuilder$Pdf417Level:Com.Mivadex.Starioextension.CommandBuilderPdf417Level",
					"com/mivadex/starioextension/ICommandBuilder$PeripheralChannel:Com.Mivadex.Starioextension.CommandBuilderPeripheralChannel",
					"com/mivadex/starioextension/ICommandBuilder$QrCodeLevel:Com.Mivadex.Starioextension.CommandBuilderQrCodeLevel",
					"com/mivadex/starioextension/ICommandBuilder$QrCodeModel:Com.Mivadex.Starioextension.CommandBuilderQrCodeModel",
					"com/mivadex/starioextension/ICommandBuilder$SoundChannel:Com.Mivadex.Starioextension.CommandBuilderSoundChannel",
					"com/mivadex/starioextension/IConnectionCallback$ConnectResult:Com.Mivadex.Starioextension.ConnectionCallbackConnectResult",
					"com/mivadex/starioextension/IDisplayCommandBuilder$CodePageType:Com.Mivadex.Starioextension.DisplayCommandBuilderCodePageType",
					"com/mivadex/starioextension/IDisplayCommandBuilder$ContrastMode:Com.Mivadex.Starioextension.DisplayCommandBuilderContrastMode",
					"com/mivadex/starioextension/IDisplayCommandBuilder$CursorMode:Com.Mivadex.Starioextension.DisplayCommandBuilderCursorMode",
					"com/mivadex/starioextension/IDisplayCommandBuilder$InternationalType:Com.Mivadex.Starioextension.DisplayCommandBuilderInternationalType",
				};
			}
			// For example, "com/mivadex/starioextension/ICommandBuilder$BarcodeWidth" resolves to
			// the type Com.Mivadex.Starioextension.CommandBuilderBarcodeWidth.
			return Lookup (package_com_mivadex_starioextension_mappings, klass);
		}
	}
}
