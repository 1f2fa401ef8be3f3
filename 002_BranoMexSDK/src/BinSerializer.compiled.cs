using System;
using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Types;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections;
namespace BranoMex.SDK
{
  /// <summary>
  /// Binary implementation of Serializer. Values go to fStream in a fixed order with no names or
  /// separators, and every iName argument is ignored. Reads must therefore call the matching Read
  /// methods in exactly the order the writes were made.
  /// </summary>
  public class BinSerializer : Serializer
  {
    private Stream fStream = null;
    
    /// <summary>
    /// Gets the underlying stream the BinSerializer is working on.
    /// </summary>
    public Stream Stream { get {return fStream;} }
    
    /// <summary>
    /// Initializes a new instance of the BinSerializer class.
    /// </summary>
    public BinSerializer() : base()
    {
      // A fresh MemoryStream to collect written values; ObjectToStream relies on this.
      fStream = new MemoryStream();
    }
    
    /// <summary>
    /// Initializes a new instance of the BinSerializer class.
    /// </summary>
    /// <param name="aStream">The underlying data stream to use</param>
    public BinSerializer(Stream aStream) : base()
    {
      // The caller's stream is used directly, not copied. Writes go straight into it, and
      // WriteToStream reads it back from offset 0, so it must be seekable and readable.
      fStream = aStream;
    }
    
    /// <summary>
    /// Deserializes an object from the supplied Stream.
    /// </summary>
    /// <param name="aStream">Stream to deserialize the object from.</param>
    /// <returns>The deserialized object.</returns>
    public static object StreamToObject(Stream aStream)
    {
      var lSer = new BinSerializer(aStream);
      
      // The type name must be read first because ObjectToStream writes it before the object. It
      // uses the same length-prefixed ANSI layout as WriteAnsiString.
      string lclassname = (string)lSer.Read("", typeof (string), StreamingFormat.AnsiString);
      
      return lSer.Read("", TypeManager.FindType(lclassname), StreamingFormat.Default);
    }
    
    
    /// <summary>
    /// Serializes an object into a newly created MemoryStream.
    /// </summary>
    /// <param name="o">The object to serialize</param>
    /// <returns>A MemoryStrewam containing the serialized object.</returns>
    public static Stream ObjectToStream(object o)
    {
      // The runtime type is needed for the header, so null is rejected before anything is written.
      if (o == null) throw new Exception("Cannot stream a null object");
      
      var lSer = new BinSerializer();
      
      // Only Type.Name, without its namespace, is written. StreamToObject can resolve it only if
      // TypeManager.FindType knows the type by that short name.
      lSer.Write("", o.GetType().Name, typeof (string), StreamingFormat.AnsiString);
      lSer.Write("", o, o.GetType(), StreamingFormat.Default);
      
      var lStream = new MemoryStream();
      
      lSer.WriteToStream(lStream);
      // Rewound so the caller can read the result from the first byte.
      lStream.Seek(0, SeekOrigin.Begin);
      
      return lStream;
    }
    
    /// <summary>
    /// Writes the binary representation of the object to the provided stream.
    /// </summary>
    /// <param name="iStream">Stream to write to.</param>
    public override void WriteToStream(Stream iStream)
    {
      // The whole buffer is copied from offset 0, not from the current position. Afterwards
      // fStream sits at its end, so further writes append.
      fStream.Seek(0, SeekOrigin.Begin);
      
      byte[] lBuffer;
      
      lBuffer = new byte[fStream.Length];
      
      fStream.Read(lBuffer, 0, lBuffer.Length);
      
      iStream.Write(lBuffer, 0, lBuffer.Length);
    }
    
    /// <summary>
    /// Writes the binary representation of the object to the provided compressed stream.
    /// </summary>
    /// <param name="iStream">Stream to write to.</param>
    public void WriteToCompressedStream(Stream iStream)
    {
      fStream.Seek(0, SeekOrigin.Begin);
      
      byte[] lBuffer;
      
      lBuffer = new byte[fStream.Length];
      
      fStream.Read(lBuffer, 0, lBuffer.Length);
      
      BranoMex.SDK.ZLib.Zip.Compression.Deflater lDeflater = new BranoMex.SDK.ZLib.Zip.Compression.Deflater();
      lDeflater.SetInput(lBuffer);
      lDeflater.SetLevel(BranoMex.SDK.ZLib.Zip.Compression.Deflater.BEST_COMPRESSION);
      // Finish must come before the loop: it marks the input as complete, so Deflate drains
      // everything and IsFinished can become true.
      lDeflater.Finish();
      
      int lGot = 0;
      
      // Output is pulled in 4096-byte chunks. A chunk may be only partly filled, so only lGot
      // bytes are written.
      lBuffer = new byte[4096];
      
      // The loop ends when the deflater reports finished or a call produces no output.
      do
      {
        lGot = lDeflater.Deflate(lBuffer);
        
        if (lGot > 0)
        {
          iStream.Write(lBuffer, 0, lGot);
        }
      }
      while (!(lDeflater.IsFinished) & (lGot > 0));
    }
    
    /// <summary>
    /// Reads in the data from the provided stream.
    /// </summary>
    /// <param name="iStream">Stream to read from.</param>
    public override void ReadFromStream(Stream iStream)
    {
      byte[] lBuffer;
      
      // Copies from iStream's current position to its end, so iStream must support Length and
      // Position. It is not rewound first.
      lBuffer = new byte[iStream.Length - iStream.Position];
      
      if ((iStream.Read(lBuffer, 0, lBuffer.Length) != (lBuffer.Length)))
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      // Whatever fStream held before is dropped, including a caller's stream given to the
      // constructor.
      fStream = new MemoryStream();
      
      fStream.Write(lBuffer, 0, lBuffer.Length);
      // Rewound so the Read methods start at the first byte.
      fStream.Seek(0, SeekOrigin.Begin);
    }
    
    /// <summary>
    /// Reads in the data from the provided compressed stream.
    /// </summary>
    /// <param name="iStream">Stream to read from.</param>
    /// <param name="aMaxDecompressedMessageSize">maximum size the decmpressed message can have in bytes.</param>
    /// <param name="aEnforceMaxSize">true if the maximum size should be enforced.  false otherwise.</param>
    public void ReadFromCompressedStream(Stream iStream, int aMaxDecompressedMessageSize, bool aEnforceMaxSize)
    {
      // Replaces the previous fStream; the decompressed bytes are collected here.
      fStream = new MemoryStream();
      
      byte[] lBuffer;
      
      // The compressed input is everything from iStream's current position to its end.
      lBuffer = new byte[(iStream.Length - iStream.Position)];
      
      iStream.Read(lBuffer, 0, lBuffer.Length);
      
      BranoMex.SDK.ZLib.Zip.Compression.Inflater lInflater = new BranoMex.SDK.ZLib.Zip.Compression.Inflater();
      lInflater.SetInput(lBuffer);
      
      int lTotalRead = 0;
      int lGot = 0;
      
      // Output is inflated in 262144-byte (256 KiB) chunks.
      lBuffer = new byte[262144];
      
      do
      {
        lGot = lInflater.Inflate(lBuffer);
        if (lGot > 0)
        {
          fStream.Write(lBuffer, 0, lGot);
          lTotalRead += lGot;
        }
        
        // The limit is checked after each chunk has been written, so fStream can hold up to
        // aMaxDecompressedMessageSize + 262144 bytes before the exception. A total exactly equal
        // to the limit is accepted. Example: with a limit of 100000, a 300000-byte message throws
        // after the first 262144-byte chunk.
        if ((aEnforceMaxSize) && (lTotalRead > aMaxDecompressedMessageSize))
        {
          throw (new Exception (String.Format("The Message size limit of {0} bytes was reached while trying to decompress the message.", aMaxDecompressedMessageSize)));
        }
      } while (!(lInflater.IsFinished) & (lGot > 0));

      // Rewound so reading starts at the first decompressed byte.
      fStream.Seek(0, SeekOrigin.Begin);

    }
    
    /// <summary>
    /// Writes a GUID value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteGuid(string iName, Guid iValue)
    {
      // Guid.ToByteArray always yields 16 bytes; ReadGuid reads back exactly 16.
      var lBuffer = iValue.ToByteArray();

      fStream.Write(lBuffer, 0, lBuffer.Length);
    }
    
    /// <summary>
    /// Writes a decimal value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDecimal(string iName, decimal iValue)
    {
      // Four ints, 16 bytes, in GetBits order (low, middle, high, flags). ReadDecimal rebuilds the
      // value in the same order.
      var lBits = Decimal.GetBits(iValue);
      WriteInt32(lBits[0]);
      WriteInt32(lBits[1]);
      WriteInt32(lBits[2]);
      WriteInt32(lBits[3]);
    }
    
    /// <summary>
    /// Writes an Ansi string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteAnsiString(string iName, string iValue)
    {
      WriteAnsiString(iValue);
    }
    
    /// <summary>
    /// Writes a Unicode string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteWideString(string iName, string iValue)
    {
      WriteWideString(iValue);
    }
    
    /// <summary>
    /// Writes a UTF8 string to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteUtf8String(string iName, string iValue)
    {
      WriteUtf8String(iValue);
    }
    
    /// <summary>
    /// Writes a byte to the stream.
    /// </summary>
    /// <param name="iValue">The byte to write.</param>
    public void WriteByte(byte iValue)
    {
      var lBuffer = new byte[1];
      lBuffer[0] = iValue;
      fStream.Write(lBuffer, 0, 1);
    }
    
    /// <summary>
    /// Writes a 32-Bit Signed Integer to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteInt32(string iName, int iValue)
    {
      WriteInt32(iValue);
    }
    
    /// <summary>
    /// Writes a 64-Bit Signed Integer to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteInt64(string iName, long iValue)
    {
      var lBuffer = BinHelpers.Int64ToBuffer(iValue);
      fStream.Write(lBuffer, 0, 8);
    }
    
    /// <summary>
    /// Writes a Currency value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteCurrency(string iName, decimal iValue)
    {
      var lBuffer = BinHelpers.CurrencyToBuffer(iValue);
      fStream.Write(lBuffer, 0, 8);
    }
    
    /// <summary>
    /// Writes a Double value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDouble(string iName, double iValue)
    {
      // BitConverter uses the machine's byte order, so these 8 bytes match only between machines
      // with the same endianness. ReadDouble uses BitConverter as well.
      var lBuffer = System.BitConverter.GetBytes(iValue);

      fStream.Write(lBuffer, 0, lBuffer.Length);
    }
    
    /// <summary>
    /// Writes a .NET Enum value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteEnum(string iName, Enum iValue)
    {
      // IConvertible.ToInt32 throws OverflowException for an enum value outside the int range,
      // such as a long-based enum holding 1L << 40. The value is stored as a plain 4-byte int,
      // which ReadEnum turns back with Enum.ToObject.
      var lbuffer = ((IConvertible)iValue).ToInt32(null);
      
      WriteInt32(lbuffer);
    }
    
    /// <summary>
    /// Writes a CustomEnum value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteCustomEnum(string iName, ICustomEnum iValue)
    {
      WriteInt32(iValue.IntegerValue);
    }
    
    /// <summary>
    /// Writes a DateTime value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteDateTime(string iName, DateTime iValue)
    {
      // Stored as the double produced by BinHelpers.DateTimeToDelphiDate. ReadDateTime reverses it
      // with DelphiDateToDateTime.
      WriteDouble(null, BinHelpers.DateTimeToDelphiDate(iValue));
    }
    
    /// <summary>
    /// Writes a Boolean value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteBoolean(string iName, bool iValue)
    {
      // A boolean takes a full 4-byte int, 1 or 0. ReadBoolean treats any nonzero value as true.
      if (iValue)
      {
        WriteInt32(1);
      }
      else
      {
        WriteInt32(0);
      }
    }
    
    /// <summary>
    /// Writes a Binary value to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteBinary(string iName, Stream iValue)
    {
      // Layout: flag byte 1, int32 length, raw bytes; null is the single byte 0. Example: a
      // 10-byte stream takes 1 + 4 + 10 = 15 bytes.
      if (iValue != null)
      {
        WriteByte(1);
        WriteInt32((int)iValue.Length);
        // An empty stream writes only the flag and a zero length and is never seeked. ReadBinary
        // then returns an empty Binary rather than null.
        if (iValue.Length > 0)
        {
          // The whole value is written from its start, whatever its current position, so a
          // non-empty value must be seekable.
          iValue.Seek(0, SeekOrigin.Begin);
          
          StreamHelpers.CopyFromStreamToStream(iValue, fStream);
        }
      }
      else
      {
        WriteByte(0);
      }
    }
    
    /// <summary>
    /// Begins writing an object into the stream. The method writes the class name of the object, which is required before Read() can be called.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void BeginWriteObject(string iName, object iValue)
    {
      // Null is a single 0 byte with no name after it. BeginReadObject reads this byte first to
      // tell the two cases apart.
      if (iValue == null)
      {
        this.WriteByte(0);
        return;
      }
      
      WriteByte(1);
      // BeginReadObject passes this short name to TypeManager.CreateInstanceOfType.
      WriteAnsiString(iValue.GetType().Name);
    }
    
    /// <summary>
    /// Ends writing an object into the stream. Depending on the underlying format, the method may not write anything at all.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void EndWriteObject(string iName, object iValue)
    {
    }
    
    /// <summary>
    /// Writes an array into the stream, using an open array (e.g. Integer[]).
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    public override void WriteArray(string iName, Array iValue, StreamingFormat aFormat)
    {
      // Layout: flag byte 1, int32 element count, then each element through Write; null is a
      // single 0 byte.
      if (iValue != null)
      {
        this.WriteByte(1);
        this.WriteInt32(iValue.Length);
        
        // The declared element type is used for every element, not each element's runtime type.
        Type lElementType = iValue.GetType().GetElementType();
        
        foreach (var lNode in iValue)
        {
          Write(null, lNode, lElementType, aFormat);
        }
      }
      else
      {
        this.WriteByte(0);
      }
    }
    
    /// <summary>
    /// Reads a GUID value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Guid</returns>
    public override Guid ReadGuid(string iName)
    {
      byte[] buffer = new byte[16];
      
      fStream.Read(buffer, 0, buffer.Length);

      return (new Guid(buffer));
    }
    
    /// <summary>
    /// Reads a Decimal value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed decimal</returns>
    public override decimal ReadDecimal(string iName)
    {
      // C# evaluates array initializer elements left to right, so the four ReadInt32 calls take
      // the ints in the order WriteDecimal wrote them. The Decimal(int[]) constructor throws
      // ArgumentException if the fourth int is not a valid flags value.
      return (new Decimal(new int[]{this.ReadInt32(), this.ReadInt32(), this.ReadInt32(), this.ReadInt32()}));
    }
    
    /// <summary>
    /// Reads an Ansi string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadAnsiString(string iName)
    {
      return (this.ReadAnsiString());
    }
    
    /// <summary>
    /// Reads a Unicode string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadWideString(string iName)
    {
      return (this.ReadWideString());
    }
    
    /// <summary>
    /// Reads an Utf8 string from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed string</returns>
    public override string ReadUtf8String(string iName)
    {
      return (this.ReadUtf8String());
    }
    
    /// <summary>
    /// Reads a byte from the stream.
    /// </summary>
    /// <returns>Returns the parsed byte</returns>
    public byte ReadByte()
    {
      var buffer = new byte[1];
      // At end of stream nothing is read and the buffer keeps its 0, which callers take as a null
      // flag.
      fStream.Read(buffer, 0, 1);
      return buffer[0];
    }

    /// <summary>
    /// Reads a 32-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed int</returns>
    public override int ReadInt32(string iName)
    {
      return (this.ReadInt32());
    }
    
    /// <summary>
    /// Reads a 64-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed long</returns>
    public override long ReadInt64(string iName)
    {
      var buffer = new byte[8];
      var got = fStream.Read(buffer, 0, 8);
      if (got != 8)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.Int64FromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads a Currency value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed decimal</returns>
    public override decimal ReadCurrency(string iName)
    {
      var buffer = new byte[8];
      var got = fStream.Read(buffer, 0, 8);
      if (got != 8)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.CurrencyFromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads a Double value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed double</returns>
    public override double ReadDouble(string iName)
    {
      byte[] buffer = new byte[8];
      fStream.Read(buffer, 0, buffer.Length);
      
      return System.BitConverter.ToDouble(buffer, 0);
    }
    
    /// <summary>
    /// Reads a .NET Enum value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iType">Type to recreate the enum as.</param>
    /// <returns>Returns the parsed Enum</returns>
    public override Enum ReadEnum(string iName, Type iType)
    {
      var n = this.ReadInt32();
      return (Enum)Enum.ToObject(iType, n);
    }
    
    /// <summary>
    /// Reads a Custon Enum value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed CustomEnum</returns>
    public override ICustomEnum ReadCustomEnum(string iName)
    {
      ICustomEnum ret = TypeFactory.CreateEnum();
      
      ret.IntegerValue = this.ReadInt32();
      
      return ret;
    }
    
    /// <summary>
    /// Reads a DateTime value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed DateTime</returns>
    public override DateTime ReadDateTime(string iName)
    {
      var buffer = this.ReadDouble(null);
      return BinHelpers.DelphiDateToDateTime(buffer);
    }

    /// <summary>
    /// Reads a Boolean value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Boolean</returns>
    public override Boolean ReadBoolean(string iName)
    {
      var n = this.ReadInt32();
      if (n == 0)
      {
        return false;
      }
      return true;
    }
    
    /// <summary>
    /// Reads a Binary value from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed Binary</returns>
    public override Binary ReadBinary(string iName)
    {
      // Any nonzero flag byte means a value follows; only 0 means null.
      if (this.ReadByte() != 0)
      {
        var n = this.ReadInt32();
        // The length is bounded by the total stream length before the buffer is allocated.
        if (n > this.fStream.Length)
        {
          throw (new Exception("Invalid sub-stream length read from stream."));
        }
        
        // A zero length yields an empty Binary, distinct from the null returned for flag 0.
        if (n > 0)
        {
          var buffer = new byte[n];
          var got = fStream.Read(buffer, 0, n);
          if (got != n)
          {
            BinHelpers.UnexpectedEndOfStream();
          }
          
          return (new Binary(buffer));
        }
        else
        {
          return (new Binary());
        }
      }
      else
      {
        return (null);
      }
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
      // Only a flag byte of exactly 1 means an array follows; any other value gives null.
      if (this.ReadByte() == 1)
      {
        var lCount = this.ReadInt32();
        // A count below zero or larger than the bytes left is rejected before Array.CreateInstance
        // allocates anything.
        if ((lCount < 0) || (lCount > this.fStream.Length - this.fStream.Position))
        {
          throw (new Exception("Invalid array length read from stream."));
        }
        // iType is the array type. Its element type is used both to create the array and to read
        // each element.
        var ret = Array.CreateInstance(iType.GetElementType(), lCount);
        for (var i = 0; i < lCount; i++)
        {
          ret.SetValue(Read(null, iType.GetElementType(), aFormat), i);
        }
        
        return ret;
      }
      else
      {
        return null;
      }
    }
    
    /// <summary>
    /// Begins reading an object from the stream. The method reads the class name of the object, which is required before Read() can be called.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="aType">Declared type to create instance as.</param>
    /// <returns>Returns the newly created object.</returns>
    public override object BeginReadObject(string iName, Type aType)
    {
      // A nonzero flag means a type name follows. aType is not consulted; the instance comes from
      // the name in the stream.
      if (ReadByte() != 0)
      {
        string lType = this.ReadAnsiString();
        
        return TypeManager.CreateInstanceOfType(lType);
      }
      else
      {
        return null;
      }
    }
    
    /// <summary>
    /// Reads a ComplexType from the stream.
    /// </summary>
    /// <param name="aName">The name to read (may be ignored by some serializers</param>
    /// <param name="aType">Declared type to create instance as.</param>
    /// <returns>Returns the newly created ComplexType.</returns>
    public override ComplexType ReadComplex(string aName, Type aType)
    {
      ComplexType lResult = null;
      
      // The same flag-then-name layout that WriteComplex writes.
      if (this.ReadByte() != 0)
      {
        string lType = this.ReadAnsiString();
        
        // When a TypeFactory is set, it takes precedence over TypeManager for creating the
        // instance from the name.
        if (this.TypeFactory != null)
        {
          lResult = this.TypeFactory.CreateComplex(lType);
        }
        else
        {
          lResult = (ComplexType)TypeManager.CreateInstanceOfType(lType);
        }
        
        // The object reads its own fields from this serializer, in the order its WriteComplex
        // wrote them.
        lResult.ReadComplex(this);
      }
      return lResult;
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
        this.WriteByte(0);
      }
      else
      {
        this.WriteByte(1);
        // ReadComplex resolves this name through CreateComplex or CreateInstanceOfType, so it must
        // be a name they know.
        this.WriteAnsiString(aValue.TypeName);
        aValue.WriteComplex(this);
      }
    }
    
    
    /// <summary>
    /// Ends reading an object from the stream. Depending on the underlying format, the method may not read anything at all.
    /// </summary>
    /// <param name="aName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="aValue">Newly created object this serializer just read.</param>
    public override void EndReadObject(string aName, object aValue)
    {
    }
    
    /// <summary>
    /// Writes a 16-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iValue">int value to write.</param>
    public void WriteInt16(int iValue)
    {
      var buffer = BinHelpers.Int16ToBuffer(iValue);
      
      fStream.Write(buffer, 0, buffer.Length);
    }
    
    /// <summary>
    /// Writes a 32-Bit signed integer from the stream.
    /// </summary>
    /// <param name="iValue">int value to write.</param>
    public void WriteInt32(int iValue)
    {
      var buffer = BinHelpers.Int32ToBuffer(iValue);
      
      fStream.Write(buffer, 0, buffer.Length);
    }
    
    /// <summary>
    /// Writes an Ansi string to the stream.
    /// </summary>
    /// <param name="iValue">string value to write.</param>
    public void WriteAnsiString(string iValue)
    {
      // The prefix counts bytes of the encoded buffer, not characters.
      if (iValue != null)
      {
        var lBuffer = BinHelpers.StringToAnsiStringBuffer(iValue);
        this.WriteInt32(lBuffer.Length);
        fStream.Write(lBuffer, 0, lBuffer.Length);
      }
      else
      {
        // Null and empty both write length 0, so ReadAnsiString cannot tell them apart.
        this.WriteInt32(0);
      }
    }
    
    /// <summary>
    /// Writes a Unicode string to the stream.
    /// </summary>
    /// <param name="iValue">string value to write.</param>
    public void WriteWideString(string iValue)
    {
      if (iValue != null)
      {
        // The prefix is the character count, not the byte count, and ReadWideString doubles it.
        // Example: "abc" writes a prefix of 3, and the reader then expects 6 bytes.
        this.WriteInt32(iValue.Length);
        
        var lBuffer = BinHelpers.StringToWideStringBuffer(iValue);
        fStream.Write(lBuffer, 0, lBuffer.Length);
      }
      else
      {
        this.WriteInt32(0);
      }
    }
    
    /// <summary>
    /// Writes an Utf8 string to the stream.
    /// </summary>
    /// <param name="iValue">string value to write.</param>
    public void WriteUtf8String(string iValue)
    {
      // The prefix is the byte length of the encoded buffer, which need not equal iValue.Length.
      if (iValue != null)
      {
        var lBuffer = BinHelpers.StringToUtf8StringBuffer(iValue);
        this.WriteInt32(lBuffer.Length);
        fStream.Write(lBuffer, 0, lBuffer.Length);
      }
      else
      {
        // Null and "" both become length 0.
        this.WriteInt32(0);
      }
    }
    
    /// <summary>
    /// Writes a Variant to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteVariant(string iName, object iValue)
    {
      VariantHelpers.WriteVariantToStream(iValue, this);
    }
    
    /// <summary>
    /// Reads a Variant from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>Returns the parsed variant</returns>
    public override object ReadVariant(string iName)
    {
      return (VariantHelpers.ReadVariantFromStream(this));
    }
    
    /// <summary>
    /// Reads a 16-Bit signed integer from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public int ReadInt16()
    {
      byte[] buffer = new byte[2];
      var got = fStream.Read(buffer, 0, 2);
      if (got != 2)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.Int16FromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads a 32-Bit signed integer from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public int ReadInt32()
    {
      byte[] buffer = new byte[4];
      var got = fStream.Read(buffer, 0, 4);
      if (got != 4)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.Int32FromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads an Ansi string from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public string ReadAnsiString()
    {
      var lLength = this.ReadInt32();
      // The prefix is compared with the whole stream length before the buffer is allocated.
      if (lLength > this.fStream.Length)
      {
        throw (new Exception("Invalid string length read from stream."));
      }
      var buffer = new byte[lLength];
      var got = fStream.Read(buffer, 0, lLength);
      if (got != lLength)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.AnsiStringFromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads a Unicode string from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public string ReadWideString()
    {
      // Doubled because the prefix counts two-byte characters: a prefix of 5 means 10 bytes
      // follow.
      var lLength = this.ReadInt32() * 2;
      if (lLength > this.fStream.Length)
      {
        throw (new Exception("Invalid string length read from stream."));
      }
      
      var buffer = new byte[lLength];
      var got = fStream.Read(buffer, 0, lLength);
      
      if (got != lLength)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.WideStringFromBuffer(buffer);
    }
    
    /// <summary>
    /// Reads an UTF8 string from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public string ReadUtf8String()
    {
      var lLength = this.ReadInt32();
      if (lLength > this.fStream.Length)
      {
        throw (new Exception("Invalid string length read from stream."));
      }
      
      var buffer = new byte[lLength];
      var got = fStream.Read(buffer, 0, lLength);
      
      if (got != lLength)
      {
        BinHelpers.UnexpectedEndOfStream();
      }
      
      return BinHelpers.Utf8StringFromBuffer(buffer);
    }

    /// <summary>
    /// Tries Reads an UTF8 string from the stream.
    /// </summary>
    /// <returns>The value parsed from the stream</returns>
    public string TryReadUtf8String()
    {
      // Unlike ReadUtf8String, a missing or too-large length prefix returns null instead of
      // raising. A short string body still goes through UnexpectedEndOfStream.
      var lTempBuf = new byte[4];
      var got = fStream.Read(lTempBuf, 0, 4);
      if (got != 4)
      {
        return null;
      }

      var lLength = BinHelpers.Int32FromBuffer(lTempBuf);
      if (lLength > this.fStream.Length)
      {
        return null;
      }

      var buffer = new byte[lLength];
      got = fStream.Read(buffer, 0, lLength);

      if (got != lLength)
      {
        BinHelpers.UnexpectedEndOfStream();
      }

      return BinHelpers.Utf8StringFromBuffer(buffer);
    }
    
    /// <summary>
    /// Writes an XmlNode to the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    public override void WriteXml(string iName, XmlNode iValue)
    {
      // Null travels as length 0 through WriteUtf8String, and ReadXml returns null for empty text,
      // so null comes back as null.
      string str = (iValue == null) ? null : iValue.OuterXml;
      this.WriteUtf8String(iName, str);
    }
    
    /// <summary>
    /// Reads an XmlNode from the stream.
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <returns>The deserialized node as an XmlNode instance</returns>
    public override XmlNode ReadXml(string iName)
    {
      string str = this.ReadUtf8String(iName);
      // Empty text gives null, because LoadXml throws XmlException on an empty string.
      if ((str == null) || (str.Length == 0)) return null;
      
      var doc = new XmlDocument();
      // With no resolver, external DTDs and entities referenced by the text are not fetched.
      doc.XmlResolver = null;
      doc.LoadXml(str);
      // Only the root element is returned; its OwnerDocument is the document created here.
      return doc.DocumentElement;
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
      // The same flag and count layout as ReadArray.
      if (this.ReadByte() == 1)
      {
        var lCount = this.ReadInt32();
        if ((lCount < 0) || (lCount > this.fStream.Length - this.fStream.Position))
        {
          throw (new Exception("Invalid array length read from stream."));
        }

        IList ret;
        // The factory is used only when one is set and iType implements ICustomArrayType.
        // Otherwise iType needs a public parameterless constructor and must implement IList.
        if (TypeFactory != null && typeof(ICustomArrayType).IsAssignableFrom(iType))
        {
          ret = TypeFactory.CreateArray();
        }
        else
        {
          ret = (IList)Activator.CreateInstance(iType);
        }

        var lCustom = ret as ICustomArrayType;
        // BeforeReadArray runs before any element is added.
        if (lCustom != null) { lCustom.BeforeReadArray(); }
        
        if (lCustom != null)
        {
          // For custom arrays the element type name decides the streaming format, replacing the
          // aFormat passed in.
          aFormat = DynamicRequestParameter.GetStreamingFormat(lCustom.ElementTypeName);
        }

        // iType must derive from a generic base such as List<T>, whose first type argument is the
        // element type. This line runs even for custom arrays, whose ElementType then replaces the
        // result.
        var lElementtype = iType.BaseType.GetGenericArguments()[0];

        if (lCustom != null) { lElementtype = lCustom.ElementType; }

        for (var i = 0; i < lCount; i++)
        {
          ret.Add(Read(null, lElementtype, aFormat));
        }

        // AfterReadArray runs only if every element was read without an exception.
        if (lCustom != null) { lCustom.AfterReadArray(); }
        
        return ret;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Writes a generic array into the stream, using an open array (e.g. Integer[]).
    /// </summary>
    /// <param name="iName">Name of the value. This parameter may be ignored depending on the underlying format.</param>
    /// <param name="iValue">Value of the value. This parameter can be null.</param>
    /// <param name="aFormat">Available as a hint to the serializer at there is additional support for types</param>
    public override void WriteGenericArray(string iName, IList iValue, StreamingFormat aFormat)
    {
      if (iValue != null)
      {
        WriteByte(1);
        // The same layout as WriteArray: flag byte 1, int32 count, then the elements.
        WriteInt32(iValue.Count);

        var lCustom = iValue as ICustomArrayType;
        // Without ICustomArrayType, the runtime type must derive from a generic base class,
        // because its BaseType supplies the element type. A plain List<T> has object as its base
        // and does not satisfy this.
        Type lElementtype = lCustom != null ? lCustom.ElementType : iValue.GetType().BaseType.GetGenericArguments()[0];

        if (lCustom != null)
        {
          // As in ReadGenericArray, the format comes from the element type name, so writer and
          // reader pick the same one.
          aFormat = DynamicRequestParameter.GetStreamingFormat(lCustom.ElementTypeName);
        }

        var vTemp1 = iValue as ICustomArrayType;
        // BeforeWriteArray runs after the count is written but before any element.
        if (vTemp1 != null) { vTemp1.BeforeWriteArray(); }

        foreach (object lNode in iValue)
        {
          this.Write(null, lNode, lElementtype, aFormat);
        }

        var vTemp2 = iValue as ICustomArrayType;
        if (vTemp2 != null) { vTemp2.AfterWriteArray(); }
      }
      else
      {
        WriteByte(0);
      }
    }
  }
}
