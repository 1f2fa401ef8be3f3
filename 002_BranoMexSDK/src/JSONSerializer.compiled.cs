using System;
using System.Collections.Generic;

using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections;

using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Types;
namespace BranoMex.SDK
{
  /// <summary>
  /// JSON implementation of Serializer. It neither parses nor emits text; it walks and builds the
  /// JsonBaseObject tree held by the owning JsonMessage. fOwner.fCurrObject is the container the
  /// next read or write addresses. Inside an array, items go by position (fArrayIndex); inside an
  /// object, they go by key.
  /// </summary>
  public class JsonSerializer : Serializer
  {
    private int fArrayIndex;
    private JsonMessage fOwner;
    /// <summary>
    /// Set while inside an array or complex value, so IntReadObject does not take the
    /// unwrapped-result path for inner items.
    /// </summary>
    internal bool fNested = false;
    
    public JsonSerializer(JsonMessage aOwner)
    {
      this.fOwner = aOwner;
    }
    
    private JsonBaseObject IntReadObject(string iName)
    {
      // For a response whose result is not wrapped, the current object itself is the one top-level
      // result. The first read returns it whatever iName is, and fHaveResult makes every later
      // top-level read return null.
      if (((this.fOwner.MessageType == MessageType.Response) && (this.fOwner.WrapResult == false)) && this.fNested == false)
      {
        if (fOwner.fHaveResult)
          return null;
        fOwner.fHaveResult = true;
        return this.fOwner.fCurrObject;
      }
      
      JsonBaseObject ret;
      
      // Inside an array the name is ignored and items come back in order. Reading past the end
      // yields null rather than an exception.
      if (this.fOwner.fCurrObject.Type == JsonObjectType.Array)
      {
        if (this.fArrayIndex < ((JsonArray)this.fOwner.fCurrObject).Count)
        {
          ret = ((JsonArray)this.fOwner.fCurrObject)[this.fArrayIndex];
          this.fArrayIndex++;
          return ret;
        }
        else
        {
          return null;
        }
      }
      else
      {
        // Inside an object, a missing key yields null, which each reader turns into its own
        // default.
        var lIndex = ((JsonObject)this.fOwner.fCurrObject).IndexOfTextKey(iName);
        if (lIndex == -1)
        {
          return null;
        }
        else
        {
          ret = ((JsonObject)this.fOwner.fCurrObject).GetValue(lIndex);

          return ret;
        }
      }
    }
    
    private void IntWriteObject(string iName, JsonBaseObject obj)
    {
      // With an unwrapped response and no current container, the value goes under the fixed key
      // "result" of fOwner.fRoot. A second top-level value throws, so such a response carries
      // exactly one result.
      if (((this.fOwner.MessageType == MessageType.Response) && (this.fOwner.WrapResult == false)) && this.fOwner.fCurrObject == null)
      {
        if (fOwner.fHaveResult)
          throw new JsonSerializerException("Only one result allowed when WrapResult is false");
        this.fOwner.fRoot.Add(new JsonString("result"), obj);
        fOwner.fHaveResult = true;
      }
      else
      {
        // Array members lose their name; object members are keyed by iName.
        if (this.fOwner.fCurrObject.Type == JsonObjectType.Array)
        {
          ((JsonArray)this.fOwner.fCurrObject).Add(obj);
        }
        else
        {
          ((JsonObject)this.fOwner.fCurrObject).Add(new JsonString(iName), obj);
        }
      }
    }
    
    /// <summary>
    /// Reads an Ansi string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadAnsiString(string iName)
    {
      // Ansi, UTF-8 and wide strings are all plain JSON strings here.
      return this.ReadWideString(iName);
    }
    
    /// <summary>
    /// Reads an open array from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iType">Type to create instances as.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    /// <returns>Returns the parsed array</returns>
    public override Array ReadArray(string iName, Type iType, StreamingFormat aFormat)
    {
      var lArray = IntReadObject(iName) as JsonArray;
      if (lArray == null)
      return null;
      
      // The outer cursor, container and nested flag are saved, so reading resumes correctly in the
      // enclosing array or object. They are restored only on normal return.
      var lOldIndex = fArrayIndex;
      fArrayIndex = 0;
      var lOldCurr = fOwner.fCurrObject;
      fOwner.fCurrObject = lArray;
      
      var lType = iType.GetElementType();
      
      bool lPrevNested = fNested;
      // Elements are read with fNested set, so the unwrapped-result shortcut is not taken for
      // them.
      fNested = true;
      
      // The length comes from the JSON array itself; there is no count field.
      var result = Array.CreateInstance(lType, lArray.Count);
      
      for (int i = 0; i < result.Length; i++)
      {
        result.SetValue(Read("", lType, aFormat), i);
      }
      
      fNested = lPrevNested;
      fOwner.fCurrObject = lOldCurr;
      fArrayIndex = lOldIndex;

      return result;
    }
    
    /// <summary>
    /// Reads a generic array from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iType">Type to create instances as.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    /// <returns>Returns the parsed array</returns>
    public override IList ReadGenericArray(string iName, Type iType, StreamingFormat aFormat)
    {
      JsonArray lSourceArray = IntReadObject(iName) as JsonArray;
      if (lSourceArray == null)
        return null;

      var lOldIndex = fArrayIndex;
      fArrayIndex = 0;
      var lOldCurr = fOwner.fCurrObject;
      fOwner.fCurrObject = lSourceArray;

      var lPrevNested = fNested;
      fNested = true;

      IList result;
      Type lElementType;

      // Only an exact ICustomArrayType declared type uses the factory. A concrete class
      // implementing it is created through Activator.
      if (iType == typeof(ICustomArrayType) && this.TypeFactory != null)
      {
        result = TypeFactory.CreateArray();
        lElementType = ((ICustomArrayType)result).ElementType;
      }
      else
      {
        result = (IList)System.Activator.CreateInstance(iType);
        // A generic type such as List<T> gives T directly; a non-generic subclass gives the type
        // argument of its base.
        lElementType = iType.IsGenericType ? iType.GetGenericArguments()[0] : iType.BaseType.GetGenericArguments()[0];
      }

      var lCustom = result as ICustomArrayType;
      // BeforeReadArray and AfterReadArray bracket the element reads.
      if (lCustom != null) { lCustom.BeforeReadArray(); }


      for (int i = 0; i < lSourceArray.Count; i++)
      {
        result.Add(Read("", lElementType, aFormat));
      }

      if (lCustom != null) { lCustom.AfterReadArray(); }

      fNested = lPrevNested;
      fOwner.fCurrObject = lOldCurr;
      fArrayIndex = lOldIndex;
      return result;
    }
    
    /// <summary>
    /// Reads a Binary value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Binary</returns>
    public override Binary ReadBinary(string iName)
    {
      // Binary travels as a base64 string. A missing key, JSON null or non-string item gives null,
      // and text that is not valid base64 makes Convert.FromBase64String throw FormatException.
      var lTest = ReadWideString(iName);
      if (lTest == null)
      {
        return null;
      }
      
      return new Binary(Convert.FromBase64String(lTest));
    }
    
    /// <summary>
    /// Reads a Boolean value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Boolean</returns>
    public override Boolean ReadBoolean(string iName)
    {
      var lItem = IntReadObject(iName);
      // Only a JSON true gives true; false, null, a missing key or the string "true" all give
      // false.
      if (lItem == null || lItem.Type != JsonObjectType.True)
      return false;
      else
      return true;
    }
    
    /// <summary>
    /// Reads a ComplexType from the stream.
    /// </summary>
    /// <param name="aName">The name to read (may be ignored by some serializers</param>
    /// <param name="aType">Declared type to create instance as.</param>
    /// <returns>Returns the newly created ComplexType.</returns>
    public override ComplexType ReadComplex(string aName, Type aType)
    {
      JsonBaseObject lItem = IntReadObject(aName);
      // Anything but a JSON object, including JSON null, gives null.
      if (lItem == null || lItem.Type != JsonObjectType.Object)
        return null;
      
      
      ComplexType ret;
      
      // The factory gets a null name because JSON carries no type name. Without a factory, aType
      // needs a public parameterless constructor.
      if (TypeFactory != null)
        ret = TypeFactory.CreateComplex(null);
      else
        ret = (ComplexType)Activator.CreateInstance(aType);
      
      JsonBaseObject lOldCurr = fOwner.fCurrObject;
      bool lPrevNested = fNested;
      // The value's ReadComplex must read from lItem, so lItem becomes the current container; the
      // outer one is put back afterwards.
      fNested = true;
      fOwner.fCurrObject = lItem;
      ret.ReadComplex(this);
      fNested = lPrevNested;
      fOwner.fCurrObject = lOldCurr;
      
      return ret;
    }
    
    /// <summary>
    /// Reads a Currency value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed decimal</returns>
    public override decimal ReadCurrency(string iName)
    {
      return this.ReadDecimal(iName);
    }
    
    /// <summary>
    /// Reads a DateTime value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed DateTime</returns>
    public override DateTime ReadDateTime(string iName)
    {
      return SoapSerializer.StrToSOAPDateTime(ReadWideString(iName));
    }
    
    /// <summary>
    /// Reads a Decimal value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed decimal</returns>
    public override decimal ReadDecimal(string iName)
    {
      var v = IntReadObject(iName);
      // Numbers are read directly. Strings are parsed with the invariant culture, so '.' is the
      // decimal separator whatever the current culture. A missing key or any other item type gives
      // 0.
      if (v != null && v.Type == JsonObjectType.Number) {
        return ((JsonNumber)v).AsDecimal;
      } else if (v != null && v.Type == JsonObjectType.String) {
        string vTemp = ((JsonString)v).Value;
        return Decimal.Parse(vTemp, System.Globalization.NumberFormatInfo.InvariantInfo);
      } else {
        return new Decimal(0);
      }
      
    }
    
    /// <summary>
    /// Reads a Double value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed double</returns>
    public override double ReadDouble(string iName)
    {
      var v = IntReadObject(iName);
      // The same rules as ReadDecimal: number or invariant-culture string, otherwise 0.
      if (v != null && v.Type == JsonObjectType.Number)
        return (double)((JsonNumber)v).AsDouble;
      else if (v != null && v.Type == JsonObjectType.String)
      {
        string vTemp1 = ((JsonString)v).Value;
        return Double.Parse(vTemp1, System.Globalization.NumberFormatInfo.InvariantInfo);
      }
      else
        return 0;
    }
    
    /// <summary>
    /// Reads a .NET Enum value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iType">Type to recreate the enum as.</param>
    /// <returns>Returns the parsed Enum</returns>
    public override Enum ReadEnum(string iName, Type iType)
    {
      // Matched by name, case-sensitively. A missing value reaches Enum.Parse as null, which
      // throws ArgumentNullException.
      return (Enum)Enum.Parse(iType, ReadWideString(iName), false);
    }
    
    /// <summary>
    /// Reads a Custon Enum value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed CustomEnum</returns>
    public override ICustomEnum ReadCustomEnum(string iName)
    {
      // TypeFactory must be set here; unlike ReadComplex there is no fallback.
      var lResult = this.TypeFactory.CreateEnum();
      lResult.StringValue = this.ReadWideString(iName);
      
      return lResult;
    }
    
    /// <summary>
    /// Reads in the data from the provided stream.
    /// </summary>
    /// <param name="iStream">Stream to read from.</param>
    public override void ReadFromStream(Stream iStream)
    {
      // Parsing and text output belong to the owning JsonMessage; this class only works on its
      // tree.
      fOwner.ReadFromStream(iStream);
    }
    
    /// <summary>
    /// Reads a GUID value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Guid</returns>
    public override Guid ReadGuid(string iName)
    {
      // Expects the text that WriteGuid writes. A missing value is null, which makes the Guid
      // constructor throw ArgumentNullException.
      return new Guid(ReadWideString(iName));
    }
    
    /// <summary>
    /// Reads a 32-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed int</returns>
    public override int ReadInt32(string iName)
    {
      // The explicit decimal cast truncates toward zero (2.9 gives 2, -2.9 gives -2). Values
      // outside the int range throw OverflowException, and a missing key gives 0.
      return (int)ReadDecimal(iName);
    }
    
    /// <summary>
    /// Reads a 64-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed long</returns>
    public override long ReadInt64(string iName)
    {
      return (long)ReadDecimal(iName);
    }
    
    /// <summary>
    /// Reads an Utf8 string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadUtf8String(string iName)
    {
      return ReadWideString(iName);
    }
    
    /// <summary>
    /// Reads a Variant from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed variant</returns>
    public override object ReadVariant(string iName)
    {
      // Always yields a string or null, whatever type the variant had when written.
      return ReadWideString(iName);
    }
    
    /// <summary>
    /// Reads a Unicode string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadWideString(string iName)
    {
      var lItem = IntReadObject(iName);
      // Numbers and booleans are not turned into text; any non-string item gives null.
      if (lItem == null || lItem.Type != JsonObjectType.String)
        return null;
      else
        return ((JsonString)lItem).Value;
    }
    
    /// <summary>
    /// Reads an XmlNode from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>The deserialized node as an XmlNode instance</returns>
    public override XmlNode ReadXml(string iName)
    {
      string lXml = ReadWideString(iName);
      if (lXml == null)
      return null;
      
      var ret = new XmlDocument();
      // With no resolver, external DTDs and entities referenced by the text are not fetched.
      ret.XmlResolver = null;
      ret.LoadXml(lXml);
      return ret.DocumentElement;
    }
    
    /// <summary>
    /// Writes an Ansi string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteAnsiString(string iName, string iValue)
    {
      WriteWideString(iName, iValue);
    }
    
    /// <summary>
    /// Writes an array into the stream, using an open array (e.g. Integer[]).
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    public override void WriteArray(string iName, Array iValue, StreamingFormat aFormat)
    {
      // A null array writes nothing, so the reader finds no key and returns null. WriteComplex and
      // WriteObject write a JSON null instead.
      if (iValue == null)
        return;
      var oldCurr = fOwner.fCurrObject;
      var lArray = new JsonArray();
      // The new array is attached to the current container before it becomes current, so the
      // elements land inside it.
      IntWriteObject(iName, lArray);
      fOwner.fCurrObject = lArray;
      // Inside the array, IntWriteObject drops the name.
      for (int i = 0; i < iValue.Length; i++) this.Write(iName, iValue.GetValue(i), aFormat);
      fOwner.fCurrObject = oldCurr;
    }
    
    /// <summary>
    /// Writes a generic array into the stream, using an open array (e.g. Integer[]).
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    public override void WriteGenericArray(string iName, IList iValue, StreamingFormat aFormat)
    {
      if (iValue == null)
        return;
      var oldCurr = fOwner.fCurrObject;
      var lArray = new JsonArray();
      IntWriteObject(iName, lArray);
      fOwner.fCurrObject = lArray;
      var lCustom = iValue as ICustomArrayType;
      // BeforeWriteArray and AfterWriteArray bracket the element writes. The restore of
      // fCurrObject runs only on normal return.
      if (lCustom != null) { lCustom.BeforeWriteArray(); }
      for (int i = 0; i < iValue.Count; i++)
        this.Write(iName, iValue[i], aFormat);
      if (lCustom != null) { lCustom.AfterWriteArray(); }
      fOwner.fCurrObject = oldCurr;
    }
    
    /// <summary>
    /// Writes a Binary value to the stream.
    /// </summary>
    /// <param name="name">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="value">Value of the value. This parameter can be null.</param>
    public override void WriteBinary(string name, Stream value)
    {
      if (value == null)
      {
        IntWriteObject(name, new JsonNull());
        return;
      }
      
      var lBuff = StreamHelpers.StreamToBuffer(value);
      WriteWideString(name, Convert.ToBase64String(lBuff));
    }
    
    /// <summary>
    /// Writes a Boolean value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteBoolean(string iName, bool iValue)
    {
      if (iValue)
        IntWriteObject(iName, new JsonTrue());
      else
        IntWriteObject(iName, new JsonFalse());
    }
    
    /// <summary>
    /// Writes a ComplexType to the stream.
    /// </summary>
    /// <param name="aName">The name to write (may be ignored by some serializers</param>
    /// <param name="aValue">The value to write.</param>
    public override void WriteComplex(string aName, ComplexType aValue)
    {
      if (aValue == null)
      {
          IntWriteObject(aName, new JsonNull());
          return;
      }
      
      var lObj = new JsonObject();
      var lOldCurr = fOwner.fCurrObject;
      
      IntWriteObject(aName, lObj);
      // The object is made current so the value's WriteComplex adds its fields to it; the outer
      // container is restored afterwards.
      fOwner.fCurrObject = lObj;
      aValue.WriteComplex(this);
      fOwner.fCurrObject = lOldCurr;
    }
    
    /// <summary>
    /// Writes a Currency value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteCurrency(string iName, decimal iValue)
    {
      // Written as invariant-culture text rather than a JSON number; for example, 1234.5m becomes
      // "1234.5". ReadDecimal parses strings as well as numbers.
      WriteWideString(iName, iValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
    }
    
    /// <summary>
    /// Writes a DateTime value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDateTime(string iName, DateTime iValue)
    {
      // Ticks are kept and Kind is reset to Unspecified, so the value reaching SOAPDateTimeToStr
      // carries no local or UTC marker. ReadDateTime parses the text back with StrToSOAPDateTime.
      WriteWideString(iName, SoapSerializer.SOAPDateTimeToStr(new DateTime(iValue.Ticks, DateTimeKind.Unspecified)));
    }
    
    /// <summary>
    /// Writes a decimal value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDecimal(string iName, decimal iValue)
    {
      // The same text form as WriteCurrency, read back by ReadDecimal.
      WriteWideString(iName, iValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
      
    }
    
    /// <summary>
    /// Writes a Double value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDouble(string iName, double iValue)
    {
      IntWriteObject(iName, new JsonNumber((double)iValue));
    }
    
    /// <summary>
    /// Writes a .NET Enum value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteEnum(string iName, Enum iValue)
    {
      // Written by name; ReadEnum parses the name back case-sensitively.
      WriteWideString(iName, iValue.ToString());
    }
    
    /// <summary>
    /// Writes a CustomEnum value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteCustomEnum(string iName, ICustomEnum iValue)
    {
      WriteWideString(iName, iValue.StringValue);
    }
    
    /// <summary>
    /// Writes a GUID value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteGuid(string iName, Guid iValue)
    {
      WriteWideString(iName, iValue.ToString());
    }
    
    /// <summary>
    /// Writes a 32-Bit Signed Integer to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteInt32(string iName, int iValue)
    {
      IntWriteObject(iName, new JsonNumber(iValue));
    }
    
    /// <summary>
    /// Writes a 64-Bit Signed Integer to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteInt64(string iName, long iValue)
    {
      IntWriteObject(iName, new JsonNumber(iValue));
    }
    
    /// <summary>
    /// Writes the binary representation of the object to the provided stream.
    /// </summary>
    /// <param name="iStream">Stream to write to.</param>
    public override void WriteToStream(Stream iStream)
    {
      fOwner.WriteToStream(iStream);
    }
    
    /// <summary>
    /// Writes an Utf8 string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteUtf8String(string iName, string iValue)
    {
      WriteWideString(iName, iValue);
    }
    
    /// <summary>
    /// Writes a Variant to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteVariant(string iName, object iValue)
    {
      // ToString needs a non-null value, and the original type is lost; ReadVariant returns only
      // the string.
      WriteWideString(iName, iValue.ToString());
    }
    
    /// <summary>
    /// Writes a Unicode string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteWideString(string iName, string iValue)
    {
      // Null becomes JSON null, which every string reader treats like a missing key.
      if (iValue != null)
        IntWriteObject(iName, new JsonString(iValue));
      else
        IntWriteObject(iName, new JsonNull());
    }
    
    /// <summary>
    /// Writes an XmlNode to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteXml(string iName, XmlNode iValue)
    {
      if (iValue == null)
      {
        IntWriteObject(iName, new JsonNull());
        return;
      }
      
      IntWriteObject(iName, new JsonString(iValue.OuterXml));
    }
    
    /// <summary>
    /// Begins reading an object from the stream. The method reads the class name of the object, which is required before Read() can be called.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="aType">Declared type to create instance as.</param>
    /// <returns>Returns the newly created object.</returns>
    public override object BeginReadObject(string iName, Type aType)
    {
      // Nothing is consumed from the JSON; aType needs a public parameterless constructor.
      return System.Activator.CreateInstance(aType);
    }
    
    /// <summary>
    /// Writes an object into the stream. The method writes the class name of the object.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteObject(string iName, object iValue)
    {
      // Null is written as an explicit JSON null, so the key is present.
      if (iValue == null)
      {
        IntWriteObject(iName, new JsonNull());
        return;
      }
      
      base.WriteObject(iName, iValue);
    }
    
    /// <summary>
    /// Begins writing an object into the stream. The method writes the class name of the object, which is required before Read() can be called.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void BeginWriteObject(string iName, object iValue)
    {
    }
    
    /// <summary>
    /// Ends reading an object from the stream. Depending on the underlying format, the method may not read anything at all.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void EndReadObject(string iName, object iValue)
    {
    }
    
    /// <summary>
    /// Ends writing an object into the stream. Depending on the underlying format, the method may not write anything at all.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void EndWriteObject(string iName, object iValue)
    {
    }
  }
}
