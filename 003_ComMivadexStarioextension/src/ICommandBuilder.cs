/*
 * Declares the C# face of the Java interface com/mivadex/starioextension/ICommandBuilder. Each
 * member carries a Register attribute with three parts: the Java method name, its JNI signature,
 * and a connector naming a handler on ICommandBuilderInvoker. The Java method is matched by name
 * and signature together, so every signature string must stay in step with its C# parameter list.
 * Java nested enum types such as ICommandBuilder$AlignmentPosition appear in C# as
 * CommandBuilder-prefixed types. Every member except GetCommands returns void, so bytes come back
 * out of a builder only through GetCommands.
 */
using System;
using Android.Runtime;

using Android.Graphics;

using Com.Mivadex.Starioextension;

namespace Com.Mivadex.Starioextension {

    /// <summary>
    /// The first argument is the JNI class name the interface maps to. The third names
    /// ICommandBuilderInvoker, the type used to wrap a Java object of this interface when it
    /// reaches C#. Renaming either one breaks that mapping.
    /// </summary>
    [global::Android.Runtime.Register ("com/mivadex/starioextension/ICommandBuilder", "", "Com.Mivadex.Starioextension.ICommandBuilderInvoker")]
    public interface ICommandBuilder : global::Android.Runtime.IJavaObject, IDisposable {

        /// <summary>
        /// The JNI signature "(B)V" takes one Java byte and returns void. Java bytes are signed, so
        /// the C# parameter is sbyte, and a value such as 200 must be passed as
        /// unchecked((sbyte)200), which is -56.
        /// </summary>
        [Register ("append", "(B)V", "GetAppend_BHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void Append (sbyte p0);

        /// <summary>
        /// "([B)V" takes a byte array. A null argument in C# picks this overload rather than the
        /// sbyte one, because null has no conversion to sbyte.
        /// </summary>
        [Register ("append", "([B)V", "GetAppend_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void Append (byte[] p0);

        /// <summary>
        /// "([BI)V" decodes as byte[] then int, returning void. The C# parameter order must follow
        /// the signature, since the Java method is found by name and signature together.
        /// </summary>
        [Register ("appendAbsolutePosition", "([BI)V", "GetAppendAbsolutePosition_arrayBIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendAbsolutePosition (byte[] p0, int p1);

        /// <summary>
        /// This has the same Java name as the overload above and is told apart only by "(I)V".
        /// Keeping each signature exact is what lets the two C# overloads reach two different Java
        /// methods.
        /// </summary>
        [Register ("appendAbsolutePosition", "(I)V", "GetAppendAbsolutePosition_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendAbsolutePosition (int p0);

        /// <summary>
        /// The L...; descriptor names the Java type ICommandBuilder$AlignmentPosition, which is
        /// CommandBuilderAlignmentPosition in C#. The $ marks it as a type nested inside
        /// ICommandBuilder.
        /// </summary>
        [Register ("appendAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendAlignment (byte[] p0, CommandBuilderAlignmentPosition p1);

        /// <summary>
        /// With no byte array first, the signature starts directly with the alignment descriptor,
        /// so this is the one-argument form.
        /// </summary>
        [Register ("appendAlignment", "(Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendAlignment_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendAlignment (CommandBuilderAlignmentPosition p0);

        /// <summary>
        /// The signature reads byte[], symbology, width, then "IZ" for int and boolean, returning
        /// void. So p3 is the int and p4 the bool, matching the order the Java method declares.
        /// </summary>
        [Register ("appendBarcode", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZ)V", "GetAppendBarcode_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBarcode (byte[] p0, CommandBuilderBarcodeSymbology p1, CommandBuilderBarcodeWidth p2, int p3, bool p4);

        /// <summary>
        /// The first five arguments match AppendBarcode, plus a trailing int shown by the extra "I"
        /// before ")V". Like every ...WithAbsolutePosition member here, the position int comes
        /// last.
        /// </summary>
        [Register ("appendBarcodeWithAbsolutePosition", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZI)V", "GetAppendBarcodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBarcodeWithAbsolutePosition (byte[] p0, CommandBuilderBarcodeSymbology p1, CommandBuilderBarcodeWidth p2, int p3, bool p4, int p5);

        /// <summary>
        /// This ends with an alignment descriptor where the absolute-position variant has an int.
        /// That keeps the two overloads distinct even though their first five arguments are the
        /// same.
        /// </summary>
        [Register ("appendBarcodeWithAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$BarcodeSymbology;Lcom/mivadex/starioextension/ICommandBuilder$BarcodeWidth;IZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendBarcodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_BarcodeSymbology_Lcom_mivadex_starioextension_ICommandBuilder_BarcodeWidth_IZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBarcodeWithAlignment (byte[] p0, CommandBuilderBarcodeSymbology p1, CommandBuilderBarcodeWidth p2, int p3, bool p4, CommandBuilderAlignmentPosition p5);

        /// <summary>
        /// "Landroid/graphics/Bitmap;" is android.graphics.Bitmap, and "Z" is a Java boolean mapped
        /// to bool. This is the shortest of the four AppendBitmap overloads.
        /// </summary>
        [Register ("appendBitmap", "(Landroid/graphics/Bitmap;Z)V", "GetAppendBitmap_Landroid_graphics_Bitmap_ZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmap (Bitmap p0, bool p1);

        /// <summary>
        /// This adds a rotation argument after the bool. C# chooses between this and the
        /// two-argument form by argument count alone.
        /// </summary>
        [Register ("appendBitmap", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V", "GetAppendBitmap_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmap (Bitmap p0, bool p1, CommandBuilderBitmapConverterRotation p2);

        /// <summary>
        /// "ZIZ" decodes as bool, int, bool. In a call such as AppendBitmap(bmp, true, 576, false),
        /// 576 lands in p2 and false in p3.
        /// </summary>
        [Register ("appendBitmap", "(Landroid/graphics/Bitmap;ZIZ)V", "GetAppendBitmap_Landroid_graphics_Bitmap_ZIZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmap (Bitmap p0, bool p1, int p2, bool p3);

        /// <summary>
        /// This is the four-argument form above with a rotation added at the end. The four
        /// AppendBitmap overloads differ only in whether they carry the int/bool pair and the
        /// rotation.
        /// </summary>
        [Register ("appendBitmap", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V", "GetAppendBitmap_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmap (Bitmap p0, bool p1, int p2, bool p3, CommandBuilderBitmapConverterRotation p4);

        /// <summary>
        /// The rotation comes before the final int here. Swapping those two C# parameters without
        /// changing "...Rotation;I)V" would leave the declared method out of step with its
        /// registered signature.
        /// </summary>
        [Register ("appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;I)V", "GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAbsolutePosition (Bitmap p0, bool p1, CommandBuilderBitmapConverterRotation p2, int p3);

        /// <summary>
        /// This is the shortest absolute-position bitmap form: bool, then the position int.
        /// </summary>
        [Register ("appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZI)V", "GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAbsolutePosition (Bitmap p0, bool p1, int p2);

        /// <summary>
        /// This is the full form: bool, int, bool, rotation, and the position int in the sixth
        /// slot.
        /// </summary>
        [Register ("appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;I)V", "GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAbsolutePosition (Bitmap p0, bool p1, int p2, bool p3, CommandBuilderBitmapConverterRotation p4, int p5);

        /// <summary>
        /// It differs from the overload above only by lacking the rotation, so its signature ends
        /// "ZIZI" instead of "ZIZL...;I".
        /// </summary>
        [Register ("appendBitmapWithAbsolutePosition", "(Landroid/graphics/Bitmap;ZIZI)V", "GetAppendBitmapWithAbsolutePosition_Landroid_graphics_Bitmap_ZIZIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAbsolutePosition (Bitmap p0, bool p1, int p2, bool p3, int p4);

        /// <summary>
        /// The bitmap alignment variants mirror the absolute-position ones, with the alignment type
        /// in the final slot where those have an int.
        /// </summary>
        [Register ("appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAlignment (Bitmap p0, bool p1, CommandBuilderAlignmentPosition p2);

        /// <summary>
        /// Rotation comes before alignment, so both enum descriptors appear back to back before
        /// ")V".
        /// </summary>
        [Register ("appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAlignment (Bitmap p0, bool p1, CommandBuilderBitmapConverterRotation p2, CommandBuilderAlignmentPosition p3);

        /// <summary>
        /// "ZIZ" then alignment: the same int/bool pair as the longer AppendBitmap forms, without a
        /// rotation.
        /// </summary>
        [Register ("appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAlignment (Bitmap p0, bool p1, int p2, bool p3, CommandBuilderAlignmentPosition p4);

        /// <summary>
        /// This is the full form with six arguments. Every ...WithAlignment member in this
        /// interface ends with the alignment type.
        /// </summary>
        [Register ("appendBitmapWithAlignment", "(Landroid/graphics/Bitmap;ZIZLcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;Lcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendBitmapWithAlignment_Landroid_graphics_Bitmap_ZIZLcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Lcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBitmapWithAlignment (Bitmap p0, bool p1, int p2, bool p3, CommandBuilderBitmapConverterRotation p4, CommandBuilderAlignmentPosition p5);

        /// <summary>
        /// Takes a single value of the Java nested type BlackMarkType, seen in C# as
        /// CommandBuilderBlackMarkType.
        /// </summary>
        [Register ("appendBlackMark", "(Lcom/mivadex/starioextension/ICommandBuilder$BlackMarkType;)V", "GetAppendBlackMark_Lcom_mivadex_starioextension_ICommandBuilder_BlackMarkType_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendBlackMark (CommandBuilderBlackMarkType p0);

        /// <summary>
        /// "(I)V" means a single int and no result.
        /// </summary>
        [Register ("appendCharacterSpace", "(I)V", "GetAppendCharacterSpace_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendCharacterSpace (int p0);

        /// <summary>
        /// The Java type CodePageType maps to CommandBuilderCodePageType, following the same naming
        /// pattern as the other nested types.
        /// </summary>
        [Register ("appendCodePage", "(Lcom/mivadex/starioextension/ICommandBuilder$CodePageType;)V", "GetAppendCodePage_Lcom_mivadex_starioextension_ICommandBuilder_CodePageType_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendCodePage (CommandBuilderCodePageType p0);

        /// <summary>
        /// Takes one CutPaperAction value and nothing else.
        /// </summary>
        [Register ("appendCutPaper", "(Lcom/mivadex/starioextension/ICommandBuilder$CutPaperAction;)V", "GetAppendCutPaper_Lcom_mivadex_starioextension_ICommandBuilder_CutPaperAction_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendCutPaper (CommandBuilderCutPaperAction p0);

        /// <summary>
        /// AppendEmphasis, AppendInvert and AppendUnderLine each have this same pair: a bool form
        /// "(Z)V" and a byte-array form "([B)V".
        /// </summary>
        [Register ("appendEmphasis", "(Z)V", "GetAppendEmphasis_ZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendEmphasis (bool p0);

        /// <summary>
        /// Passing null selects this overload, since null cannot convert to bool.
        /// </summary>
        [Register ("appendEmphasis", "([B)V", "GetAppendEmphasis_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendEmphasis (byte[] p0);

        [Register ("appendFontStyle", "(Lcom/mivadex/starioextension/ICommandBuilder$FontStyleType;)V", "GetAppendFontStyle_Lcom_mivadex_starioextension_ICommandBuilder_FontStyleType_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendFontStyle (CommandBuilderFontStyleType p0);

        [Register ("appendInitialization", "(Lcom/mivadex/starioextension/ICommandBuilder$InitializationType;)V", "GetAppendInitialization_Lcom_mivadex_starioextension_ICommandBuilder_InitializationType_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendInitialization (CommandBuilderInitializationType p0);

        [Register ("appendInternational", "(Lcom/mivadex/starioextension/ICommandBuilder$InternationalType;)V", "GetAppendInternational_Lcom_mivadex_starioextension_ICommandBuilder_InternationalType_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendInternational (CommandBuilderInternationalType p0);

        /// <summary>
        /// This is the bool form of the Invert pair, with the same shape as AppendEmphasis.
        /// </summary>
        [Register ("appendInvert", "(Z)V", "GetAppendInvert_ZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendInvert (bool p0);

        [Register ("appendInvert", "([B)V", "GetAppendInvert_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendInvert (byte[] p0);

        /// <summary>
        /// appendLineFeed has four overloads, reached by signatures "()V", "([B)V", "([BI)V" and
        /// "(I)V".
        /// </summary>
        [Register ("appendLineFeed", "()V", "GetAppendLineFeedHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLineFeed ();

        /// <summary>
        /// AppendLineFeed(null) binds here, because this is the only one-argument overload that
        /// accepts a reference.
        /// </summary>
        [Register ("appendLineFeed", "([B)V", "GetAppendLineFeed_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLineFeed (byte[] p0);

        /// <summary>
        /// byte[] first, then int, as "([BI)V" requires.
        /// </summary>
        [Register ("appendLineFeed", "([BI)V", "GetAppendLineFeed_arrayBIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLineFeed (byte[] p0, int p1);

        /// <summary>
        /// AppendLineFeed(3) binds here rather than to any array form.
        /// </summary>
        [Register ("appendLineFeed", "(I)V", "GetAppendLineFeed_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLineFeed (int p0);

        /// <summary>
        /// A single int, "(I)V".
        /// </summary>
        [Register ("appendLineSpace", "(I)V", "GetAppendLineSpace_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLineSpace (int p0);

        /// <summary>
        /// The signature "(L...LogoSize;I)V" means the LogoSize value comes first and the int
        /// second.
        /// </summary>
        [Register ("appendLogo", "(Lcom/mivadex/starioextension/ICommandBuilder$LogoSize;I)V", "GetAppendLogo_Lcom_mivadex_starioextension_ICommandBuilder_LogoSize_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendLogo (CommandBuilderLogoSize p0, int p1);

        /// <summary>
        /// "([BII)V" decodes as byte[] followed by two ints: p1 is the first int and p2 the second.
        /// </summary>
        [Register ("appendMultiple", "([BII)V", "GetAppendMultiple_arrayBIIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultiple (byte[] p0, int p1, int p2);

        /// <summary>
        /// The int-only form "(II)V", chosen whenever the first argument is not an array.
        /// </summary>
        [Register ("appendMultiple", "(II)V", "GetAppendMultiple_IIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultiple (int p0, int p1);

        /// <summary>
        /// AppendMultipleHeight and AppendMultipleWidth each pair a byte[]+int form with an
        /// int-only form.
        /// </summary>
        [Register ("appendMultipleHeight", "([BI)V", "GetAppendMultipleHeight_arrayBIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultipleHeight (byte[] p0, int p1);

        [Register ("appendMultipleHeight", "(I)V", "GetAppendMultipleHeight_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultipleHeight (int p0);

        /// <summary>
        /// This has the same shape as the height pair above, registered under the Java name
        /// appendMultipleWidth.
        /// </summary>
        [Register ("appendMultipleWidth", "([BI)V", "GetAppendMultipleWidth_arrayBIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultipleWidth (byte[] p0, int p1);

        [Register ("appendMultipleWidth", "(I)V", "GetAppendMultipleWidth_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendMultipleWidth (int p0);

        /// <summary>
        /// This reuses BitmapConverterRotation, the same Java type the bitmap overloads take, so
        /// one rotation type serves both.
        /// </summary>
        [Register ("appendPageModeRotation", "(Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V", "GetAppendPageModeRotation_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPageModeRotation (CommandBuilderBitmapConverterRotation p0);

        /// <summary>
        /// A single int, "(I)V".
        /// </summary>
        [Register ("appendPageModeVerticalAbsolutePosition", "(I)V", "GetAppendPageModeVerticalAbsolutePosition_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPageModeVerticalAbsolutePosition (int p0);

        /// <summary>
        /// "([BIIL...Pdf417Level;II)V" decodes as byte[], two ints, the level, then two more ints.
        /// So p1 and p2 come before p3 and p4 and p5 come after it.
        /// </summary>
        [Register ("appendPdf417", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;II)V", "GetAppendPdf417_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPdf417 (byte[] p0, int p1, int p2, CommandBuilderPdf417Level p3, int p4, int p5);

        /// <summary>
        /// This has the same six arguments plus a seventh trailing int, p6, as the "III)V" ending
        /// shows.
        /// </summary>
        [Register ("appendPdf417WithAbsolutePosition", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;III)V", "GetAppendPdf417WithAbsolutePosition_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IIIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPdf417WithAbsolutePosition (byte[] p0, int p1, int p2, CommandBuilderPdf417Level p3, int p4, int p5, int p6);

        /// <summary>
        /// The seventh slot holds the alignment type instead of an int.
        /// </summary>
        [Register ("appendPdf417WithAlignment", "([BIILcom/mivadex/starioextension/ICommandBuilder$Pdf417Level;IILcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendPdf417WithAlignment_arrayBIILcom_mivadex_starioextension_ICommandBuilder_Pdf417Level_IILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPdf417WithAlignment (byte[] p0, int p1, int p2, CommandBuilderPdf417Level p3, int p4, int p5, CommandBuilderAlignmentPosition p6);

        /// <summary>
        /// appendPeripheral and appendSound share the same two shapes: a channel alone, or a
        /// channel followed by an int.
        /// </summary>
        [Register ("appendPeripheral", "(Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;)V", "GetAppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPeripheral (CommandBuilderPeripheralChannel p0);

        /// <summary>
        /// The channel descriptor is followed by "I", so the int comes second.
        /// </summary>
        [Register ("appendPeripheral", "(Lcom/mivadex/starioextension/ICommandBuilder$PeripheralChannel;I)V", "GetAppendPeripheral_Lcom_mivadex_starioextension_ICommandBuilder_PeripheralChannel_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendPeripheral (CommandBuilderPeripheralChannel p0, int p1);

        /// <summary>
        /// Takes byte[], then the QrCodeModel and QrCodeLevel values, then an int.
        /// </summary>
        [Register ("appendQrCode", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;I)V", "GetAppendQrCode_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendQrCode (byte[] p0, CommandBuilderQrCodeModel p1, CommandBuilderQrCodeLevel p2, int p3);

        /// <summary>
        /// This is the same shape with a trailing position int, "II)V".
        /// </summary>
        [Register ("appendQrCodeWithAbsolutePosition", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;II)V", "GetAppendQrCodeWithAbsolutePosition_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_IIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendQrCodeWithAbsolutePosition (byte[] p0, CommandBuilderQrCodeModel p1, CommandBuilderQrCodeLevel p2, int p3, int p4);

        /// <summary>
        /// The alignment value takes the last slot here.
        /// </summary>
        [Register ("appendQrCodeWithAlignment", "([BLcom/mivadex/starioextension/ICommandBuilder$QrCodeModel;Lcom/mivadex/starioextension/ICommandBuilder$QrCodeLevel;ILcom/mivadex/starioextension/ICommandBuilder$AlignmentPosition;)V", "GetAppendQrCodeWithAlignment_arrayBLcom_mivadex_starioextension_ICommandBuilder_QrCodeModel_Lcom_mivadex_starioextension_ICommandBuilder_QrCodeLevel_ILcom_mivadex_starioextension_ICommandBuilder_AlignmentPosition_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendQrCodeWithAlignment (byte[] p0, CommandBuilderQrCodeModel p1, CommandBuilderQrCodeLevel p2, int p3, CommandBuilderAlignmentPosition p4);

        /// <summary>
        /// This has the same signatures as Append, "(B)V" and "([B)V", so the sbyte range caveat
        /// applies here as well.
        /// </summary>
        [Register ("appendRaw", "(B)V", "GetAppendRaw_BHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendRaw (sbyte p0);

        [Register ("appendRaw", "([B)V", "GetAppendRaw_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendRaw (byte[] p0);

        /// <summary>
        /// A single SoundChannel value; the overload below adds an int.
        /// </summary>
        [Register ("appendSound", "(Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;)V", "GetAppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendSound (CommandBuilderSoundChannel p0);

        [Register ("appendSound", "(Lcom/mivadex/starioextension/ICommandBuilder$SoundChannel;I)V", "GetAppendSound_Lcom_mivadex_starioextension_ICommandBuilder_SoundChannel_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendSound (CommandBuilderSoundChannel p0, int p1);

        /// <summary>
        /// This is the bool form of the UnderLine pair; the byte-array form follows.
        /// </summary>
        [Register ("appendUnderLine", "(Z)V", "GetAppendUnderLine_ZHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendUnderLine (bool p0);

        [Register ("appendUnderLine", "([B)V", "GetAppendUnderLine_arrayBHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendUnderLine (byte[] p0);

        /// <summary>
        /// byte[] then int, "([BI)V"; the form below takes only the int.
        /// </summary>
        [Register ("appendUnitFeed", "([BI)V", "GetAppendUnitFeed_arrayBIHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendUnitFeed (byte[] p0, int p1);

        [Register ("appendUnitFeed", "(I)V", "GetAppendUnitFeed_IHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void AppendUnitFeed (int p0);

        /// <summary>
        /// BeginDocument, EndDocument and EndPageMode all have the signature "()V": no arguments
        /// and no result.
        /// </summary>
        [Register ("beginDocument", "()V", "GetBeginDocumentHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void BeginDocument ();

        /// <summary>
        /// "Landroid/graphics/Rect;" is android.graphics.Rect, passed before the rotation value.
        /// </summary>
        [Register ("beginPageMode", "(Landroid/graphics/Rect;Lcom/mivadex/starioextension/ICommandBuilder$BitmapConverterRotation;)V", "GetBeginPageMode_Landroid_graphics_Rect_Lcom_mivadex_starioextension_ICommandBuilder_BitmapConverterRotation_Handler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void BeginPageMode (Rect p0, CommandBuilderBitmapConverterRotation p1);

        [Register ("endDocument", "()V", "GetEndDocumentHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void EndDocument ();

        [Register ("endPageMode", "()V", "GetEndPageModeHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        void EndPageMode ();

        /// <summary>
        /// "()[B" is the only non-void signature in the interface, and the Java byte array returned
        /// comes back to C# as byte[].
        /// </summary>
        [Register ("getCommands", "()[B", "GetGetCommandsHandler:Com.Mivadex.Starioextension.ICommandBuilderInvoker, StarExtendedLibrary")]
        byte[] GetCommands ();
    }
}
