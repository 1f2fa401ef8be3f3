/*
 * Converts typed values to and from XML-RPC documents. Writing builds elements into an in-memory
 * buffer through an XmlWriter. A small stack of states (params, struct, array) decides whether
 * each value is wrapped in a param, in a member with a name, or in nothing, and WriteToStream
 * closes the root and copies the buffer out. Reading loads the whole document into an XmlDocument
 * and walks it with a cursor element. The cursor advances per value in params and arrays and stays
 * on the enclosing struct while members are looked up by name. Nested objects and arrays push a
 * state on entry and pop it on exit, restoring the cursor for the outer level.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

using BranoMex.SDK.Exceptions;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Internal;
using BranoMex.SDK.Types;

namespace BranoMex.SDK
{
    /// <summary>
    /// Thrown for malformed or unexpected XML and for unbalanced begin and end calls; XmlRpcMessage
    /// maps it to and from fault code -32600.
    /// </summary>
    public class XmlRpcSerializationException : Exception
    {
        public XmlRpcSerializationException()
        {
        }

        public XmlRpcSerializationException(string iMessage)
            : base(iMessage)
        {
        }
    }

    public class XmlRpcSerializer : Serializer
    {
        /// <summary>
        /// The literal T separates date and time; ReadDateTime also accepts OldDateFormat, the same
        /// layout without colons.
        /// </summary>
        private const string DateFormat = @"yyyyMMdd\THH:mm:ss";
        private const string OldDateFormat = @"yyyyMMdd\THHmmss";
        /// <summary>
        /// Params is the first member, so a serializer starts in params state unless the
        /// constructor sets another.
        /// </summary>
        private enum StateKind { Params, Array, Struct }
        /// <summary>
        /// State of the innermost open container; fStates holds the outer states below it,
        /// fStateCount of them.
        /// </summary>
        private StateKind fCurrState;
        private XmlWriter fWriter;
        private XmlDocument fReader;
        /// <summary>
        /// Used only on the write side: fWriter emits into fData until WriteToStream copies it out.
        /// </summary>
        private MemoryStream fData;
        private int fStateCount;
        private StateKind[] fStates;
        private XmlRpcType fType;
        private string fMethodName;
        /// <summary>
        /// Read cursor: the next param or array value to consume, the struct whose members are
        /// being read, or the fault element of a loaded fault response; it becomes null once a list
        /// is exhausted.
        /// </summary>
        private XmlElement fCurrentParamElement;
        public XmlRpcType Type
        {
            get { return fType; }
        }

        public string MethodName
        {
            get { return fMethodName; }
            set { fMethodName = value; }
        }

        /// <summary>
        /// Read mode: parsing the stream sets the type, the method name and the cursor.
        /// </summary>
        public XmlRpcSerializer(Stream Data)
        {
            ReadFromStream(Data);
        }

        /// <summary>
        /// Expects the cursor to be on the fault element that ReadFromStream set. Throws if
        /// faultCode is not an i4 or int, or faultString is not a string.
        /// </summary>
        public void ReadException(out string Val, out int Code)
        {
            XmlElement xe = fCurrentParamElement.SelectSingleNode("value/struct/member[name='faultCode']/value/*[self::i4 or self::int]") as XmlElement;
            if (xe == null)
                throw new XmlRpcSerializationException();
            Code = int.Parse(xe.InnerText);
            xe = fCurrentParamElement.SelectSingleNode("value/struct/member[name='faultString']/value/string") as XmlElement;
            if (xe == null)
                throw new XmlRpcSerializationException();
            Val = xe.InnerText;
        }

        /// <summary>
        /// Write mode: opens the root and its container and leaves exactly these two elements open
        /// for WriteToStream to close.
        /// </summary>
        public XmlRpcSerializer(XmlRpcType iType, string iMethodName)
        {
            fType = iType;
            fData = new MemoryStream();
            fWriter = new XmlTextWriter(fData, new UTF8Encoding(false));
            switch (iType)
            {
                case XmlRpcType.FaultResponse:
                    fWriter.WriteStartElement("methodResponse");
                    fWriter.WriteStartElement("fault");
                    // In a fault the single value sits directly inside fault with no param
                    // wrapper, and array state gives that because BeginValue then writes only
                    // value.
                    fCurrState = StateKind.Array;
                    break;
                case XmlRpcType.Response:
                    fWriter.WriteStartElement("methodResponse");
                    fWriter.WriteStartElement("params");
                    break;
                case XmlRpcType.Request:
                    fWriter.WriteStartElement("methodCall");
                    fWriter.WriteStartElement("methodName");
                    fWriter.WriteString(iMethodName);
                    fWriter.WriteEndElement();
                    fWriter.WriteStartElement("params");
                    break;
            }
        }

        /// <summary>
        /// Writes a struct with members faultCode as i4 and faultString as string, the layout
        /// ReadException queries.
        /// </summary>
        public void WriteException(int Code, string Msg)
        {
            BeginWriteObject("", "");
            WriteInt32("faultCode", Code);
            WriteWideString("faultString", Msg);
            EndWriteObject("", "");
        }

        public void WriteNullValue()
        {
            fWriter.WriteStartElement("nil");
            fWriter.WriteEndElement();
        }

        private void PushState(StateKind iKind)
        {
            // The stack is created on the first push with room for 4 and grows by 4 when full, so
            // the fifth nested push copies into an array of 8.
            if (fStates == null)
                fStates = new StateKind[4];

            if (fStateCount == fStates.Length)
            {
                StateKind[] tmp = new StateKind[fStates.Length + 4];
                Array.Copy(fStates, tmp, fStates.Length);
                fStates = tmp;
            }

            // The outgoing state is stored and the new kind becomes current, so fCurrState is
            // always the top of the stack.
            fStates[fStateCount] = fCurrState;
            fStateCount++;
            fCurrState = iKind;
        }

        private StateKind PopState()
        {
            // Popping with nothing pushed means an end call had no matching begin.
            if (fStateCount == 0)
                throw new XmlRpcSerializationException("Invalid state");
            fStateCount--;
            StateKind Result = fCurrState;
            fCurrState = fStates[fStateCount];
            return Result;
        }

        /// <summary>
        /// Opens the wrapper the current container needs: param then value in params; member, a
        /// name element and value in a struct; just value in an array, where the name is ignored.
        /// </summary>
        private void BeginValue(string iName)
        {
            switch (fCurrState)
            {
                case StateKind.Params:
                    fWriter.WriteStartElement("param");
                    break;
                case StateKind.Struct:
                    fWriter.WriteStartElement("member");
                    fWriter.WriteStartElement("name");
                    fWriter.WriteString(iName);
                    fWriter.WriteEndElement();
                    break;
            }
            fWriter.WriteStartElement("value");
        }

        /// <summary>
        /// Closes value and then, in params or struct state, the param or member around it; it must
        /// run in the same state as the matching BeginValue.
        /// </summary>
        private void EndValue()
        {
            fWriter.WriteEndElement();
            switch (fCurrState)
            {
                case StateKind.Params:
                    fWriter.WriteEndElement();
                    break;
                case StateKind.Struct:
                    fWriter.WriteEndElement();
                    break;
                case StateKind.Array:
                    break;
            }
        }

        /// <summary>
        /// The wrapper is opened in the outer state before Struct is pushed, so this object gets
        /// the outer wrapper and its own fields then get member wrappers.
        /// </summary>
        public override void BeginWriteObject(string iName, object iValue)
        {
            BeginValue(iName);
            PushState(StateKind.Struct);
            fWriter.WriteStartElement("struct");
        }

        public override void EndWriteObject(string iName, object iValue)
        {
            // Popping before EndValue restores the outer state, so EndValue closes the same
            // wrapper BeginValue opened.
            if (PopState() != StateKind.Struct)
                throw new XmlRpcSerializationException("Invalid state");
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteAnsiString(string iName, string iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            fWriter.WriteString(iValue);
            fWriter.WriteEndElement();
            EndValue();
        }

        /// <summary>
        /// Each element goes through the base Write with an empty name, which array state ignores;
        /// a null array is written as a nil value, not as an empty array.
        /// </summary>
        public override void WriteArray(string iName, Array iValue, StreamingFormat aFormat)
        {
            BeginValue(iName);
            if (iValue != null)
            {
                fWriter.WriteStartElement("array");
                PushState(StateKind.Array);
                fWriter.WriteStartElement("data");
                foreach (object v in iValue)
                    Write("", v, aFormat);
                if (PopState() != StateKind.Array)
                    throw new XmlRpcSerializationException("Invalid state");
                fWriter.WriteEndElement();
                fWriter.WriteEndElement();
            }
            else
                WriteNullValue();
            EndValue();
        }

        public override void WriteBinary(string iName, Stream iValue)
        {
            BeginValue(iName);
            if (iValue != null)
            {
                fWriter.WriteStartElement("base64");
                // Encodes the whole stream from its start, whatever its current position, as one
                // base64 text.
                iValue.Seek(0, SeekOrigin.Begin);
                byte[] bytes = new byte[iValue.Length];
                iValue.Read(bytes, 0, bytes.Length);
                fWriter.WriteString(Convert.ToBase64String(bytes));
                fWriter.WriteEndElement();
            }
            else
                WriteNullValue();
            EndValue();
        }

        public override void WriteBoolean(string iName, bool iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("boolean");
            // Booleans are written as 1 or 0, and ReadBoolean treats only 1 as true.
            fWriter.WriteString((iValue ? 1 : 0).ToString());
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteDateTime(string iName, DateTime iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("dateTime.iso8601");
            // Formatted with the invariant culture, so the separators and calendar do not depend
            // on the current culture.
            fWriter.WriteString(iValue.ToString(DateFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo));
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteCurrency(string iName, decimal iValue)
        {
            // Currency shares the decimal path, so it is carried as a string.
            WriteDecimal(iName, iValue);
        }

        public override void WriteGuid(string iName, Guid iValue)
        {
            // The D format is the hyphenated 32-digit form, which ReadGuid reads back through the
            // Guid string constructor.
            WriteWideString(iName, iValue.ToString("D"));
        }

        public override void WriteDecimal(string iName, decimal iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            // Decimals travel as invariant-culture text in a string element, and ReadDecimal
            // parses them back with the same culture.
            fWriter.WriteString(iValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteDouble(string iName, double iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("double");
            fWriter.WriteString(iValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteEnum(string iName, Enum iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            // The enum is sent as its ToString text, which ReadEnum parses back case-sensitively.
            fWriter.WriteString(iValue.ToString());
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteCustomEnum(string iName, ICustomEnum iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            fWriter.WriteString(iValue.StringValue);
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteInt32(string iName, int iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("i4");
            fWriter.WriteString(iValue.ToString());
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteInt64(string iName, long iValue)
        {
            BeginValue(iName);
            // An i4 holds only 32 bits, so a long is sent as decimal text in a string element and
            // ReadInt64 parses it back.
            fWriter.WriteStartElement("string");
            fWriter.WriteString(iValue.ToString());
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteUtf8String(string iName, string iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            fWriter.WriteString(iValue);
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteWideString(string iName, string iValue)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("string");
            fWriter.WriteString(iValue);
            fWriter.WriteEndElement();
            EndValue();
        }

        public override void WriteToStream(Stream iStream)
        {
            // Closes the container and root opened by the constructor; a nested begin still open
            // here would change which elements these two calls close.
            fWriter.WriteEndElement();
            fWriter.WriteEndElement();
            fWriter.Flush();
            // The buffer is rewound and copied in full, so the output starts at the first byte
            // written.
            fData.Position = 0;
            fData.WriteTo(iStream);
        }

        /// <summary>
        /// Any value is sent as its ToString text in a string element, so ReadVariant gives it back
        /// as a string.
        /// </summary>
        public override void WriteVariant(string iName, object iValue)
        {
            // Note: XML RPC doesn't actually specify how Variants should be serialized.

            WriteWideString(iName, iValue.ToString());
        }

        /// <summary>
        /// Returns the typed element inside the next value, such as i4 or struct, and moves the
        /// cursor on when the container is ordered.
        /// </summary>
        private XmlElement GetValueNodeContentsForName(string iName)
        {
            XmlElement result = null;
            if (fCurrentParamElement == null)
                throw new XmlRpcSerializationException();
            switch (fCurrState)
            {
                case StateKind.Array:
                    // In an array the cursor is a value element: its first child is the typed
                    // element, and the cursor steps to the next value, becoming null after the
                    // last.
                    result = fCurrentParamElement.FirstChild as XmlElement;
                    fCurrentParamElement = fCurrentParamElement.NextSibling as XmlElement;
                    break;
                case StateKind.Params:
                    result = fCurrentParamElement.FirstChild as XmlElement;
                    if (result == null)
                        throw new XmlRpcSerializationException();
                    // A param normally wraps a value element; if its first child is not value,
                    // that child is used as the typed element.
                    if (result.Name == "value")
                        result = result.FirstChild as XmlElement;
                    fCurrentParamElement = fCurrentParamElement.NextSibling as XmlElement;
                    break;
                case StateKind.Struct:
                    // Struct members are found by name in any order, and the cursor stays on the
                    // struct so the next member can be found the same way.
                    result = fCurrentParamElement;
                    if (result == null)
                        throw new XmlRpcSerializationException();
                    result = result.SelectSingleNode("member[name='" + iName + "']/value") as XmlElement;
                    if (result == null)
                        throw new XmlRpcSerializationException();
                    result = result.FirstChild as XmlElement;
                    break;
            }
            return result;
        }

        public override ComplexType ReadComplex(string aName, Type aType)
        {
            ComplexType result = null;
            XmlElement xe = GetValueNodeContentsForName(aName);
            if (xe == null || xe.Name == "nil")
                return null;
            if (xe.Name != "struct")
                throw new XmlRpcSerializationException();
            PushState(StateKind.Struct);
            fCurrentParamElement = xe;
            string tyename = aType.Name;
            // The instance is created from the type's short name, through TypeFactory when one is
            // set and through TypeManager otherwise; its own ReadComplex then reads the members by
            // name while the state is Struct.
            if (TypeFactory != null)
                result = TypeFactory.CreateComplex(tyename);
            else
                result = (ComplexType)TypeManager.CreateInstanceOfType(tyename);
            result.ReadComplex(this);
            if (xe == null || xe.Name != "struct")
                throw new XmlRpcSerializationException();
            if (PopState() != StateKind.Struct)
                throw new XmlRpcSerializationException();

            // Climbs from the struct back to the element the outer level iterates over: the value
            // in an array or the param in params, and the cursor then moves to that element's
            // sibling. In a struct the cursor returns to the enclosing struct.
            switch (fCurrState)
            {
                case StateKind.Array:
                    xe = xe.ParentNode as XmlElement;
                    break;
                case StateKind.Params:
                    xe = xe.ParentNode.ParentNode as XmlElement;
                    break;
                case StateKind.Struct:
                    fCurrentParamElement = xe.ParentNode.ParentNode.ParentNode as XmlElement;
                    return result;
            }
            fCurrentParamElement = xe.NextSibling as XmlElement;
            return result;
        }

        public override void WriteComplex(string aName, ComplexType aValue)
        {
            BeginValue(aName);
            if (aValue == null)
                WriteNullValue();
            else
            {
                PushState(StateKind.Struct);
                fWriter.WriteStartElement("struct");
                aValue.WriteComplex(this);
                if (PopState() != StateKind.Struct)
                    throw new XmlRpcSerializationException("Invalid state");
                fWriter.WriteEndElement();
            }
            EndValue();
        }

        public override object BeginReadObject(string iName, Type type)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe == null)
                return null;
            if (xe.Name != "struct")
                throw new XmlRpcSerializationException();
            PushState(StateKind.Struct);
            fCurrentParamElement = xe;
            // Unlike ReadComplex, the object is created from the given type directly; the caller
            // reads the members and then calls EndReadObject.
            object result = Activator.CreateInstance(type);
            return result;
        }

        public override void EndReadObject(string iName, object iValue)
        {
            // This works because member reads in struct state leave the cursor on the struct, and
            // nested objects return it there, so the cursor is still this object's struct.
            XmlElement xe = fCurrentParamElement;
            if (xe == null || xe.Name != "struct")
                throw new XmlRpcSerializationException();
            if (PopState() != StateKind.Struct)
                throw new XmlRpcSerializationException();

            // The cursor is moved back out in the same way as at the end of ReadComplex.
            switch (fCurrState)
            {
                case StateKind.Array:
                    xe = xe.ParentNode as XmlElement;
                    break;
                case StateKind.Params:
                    xe = xe.ParentNode.ParentNode as XmlElement;
                    break;
                case StateKind.Struct:
                    fCurrentParamElement = xe.ParentNode.ParentNode.ParentNode as XmlElement;
                    return;
            }
            fCurrentParamElement = xe.NextSibling as XmlElement;
        }

        public override decimal ReadCurrency(string iName)
        {
            return ReadDecimal(iName);
        }

        public override Guid ReadGuid(string iName)
        {
            return new Guid(ReadWideString(iName));
        }

        public override string ReadAnsiString(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);

            if (xe.Name != "string")
                throw new XmlRpcSerializationException();

            return xe.InnerText;

        }

        public override Binary ReadBinary(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe == null || xe.Name == "nil")
                return null;
            if (xe.Name != "base64")
                throw new XmlRpcSerializationException();
            // Whitespace around the text is trimmed, and an empty base64 element reads as null,
            // the same as nil.
            string s = xe.InnerText.Trim();
            if (s.Length == 0)
                return null;
            return new Binary(Convert.FromBase64String(s));
        }

        public override bool ReadBoolean(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "boolean")
                throw new XmlRpcSerializationException();
            // Only the trimmed text 1 gives true; 0, true or any other text gives false.
            return xe.InnerText.Trim() == "1";
        }

        public override DateTime ReadDateTime(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "dateTime.iso8601")
                throw new XmlRpcSerializationException();

            try
            {
                // The format with colons is tried first; on a FormatException the compact form
                // without colons is tried, and a failure there propagates to the caller.
                return DateTime.ParseExact(xe.InnerText, DateFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
            catch (FormatException)
            {
                return DateTime.ParseExact(xe.InnerText, OldDateFormat,
                    System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }
        }

        public override decimal ReadDecimal(string iName)
        {
            return decimal.Parse(ReadWideString(iName), System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        public override double ReadDouble(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "double")
                throw new XmlRpcSerializationException();
            return double.Parse(xe.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        public override Enum ReadEnum(string iName, Type iType)
        {
            return Enum.Parse(iType, ReadWideString(iName), false) as Enum;
        }

        public override ICustomEnum ReadCustomEnum(string iName)
        {
            ICustomEnum v = TypeFactory.CreateEnum();
            v.StringValue = ReadWideString(iName);
            return v;
        }

        public override void ReadFromStream(Stream iStream)
        {
            fReader = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the document are not
            // fetched while loading.
            fReader.XmlResolver = null;
            fReader.Load(iStream);
            // The root element alone decides request or response, and methodRequest is accepted as
            // well as methodCall.
            if (fReader.DocumentElement.Name == "methodRequest" || fReader.DocumentElement.Name == "methodCall")
                fType = XmlRpcType.Request;
            else if (fReader.DocumentElement.Name == "methodResponse")
                fType = XmlRpcType.Response;
            else
                throw new XmlRpcSerializationException();
            XmlElement xe = fReader.DocumentElement;
            XmlElement el;
            if (fType == XmlRpcType.Request)
            {
                el = xe.SelectSingleNode("methodName") as XmlElement;
                if (el == null)
                    throw new XmlRpcSerializationException();
                fMethodName = el.InnerXml;
                el = xe.SelectSingleNode("params") as XmlElement;
                if (el == null)
                    throw new XmlRpcSerializationException();
                // The first child of params becomes the cursor, which is null when the request has
                // no parameters.
                fCurrentParamElement = el.FirstChild as XmlElement;
            }
            else
            {
                // A fault element makes this a fault response and puts the cursor on fault itself
                // for ReadException; otherwise the cursor is the first param, and a response
                // without params throws.
                el = xe.SelectSingleNode("fault") as XmlElement;
                if (el == null)
                {
                    el = xe.SelectSingleNode("params") as XmlElement;
                    if (el == null)
                        throw new XmlRpcSerializationException();
                    el = el.FirstChild as XmlElement;
                }
                else
                    fType = XmlRpcType.FaultResponse;
                fCurrentParamElement = el;
            }
        }

        public override Array ReadArray(string iName, Type iType, StreamingFormat aFormat)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe == null || xe.Name == "nil")
                return null;
            if (xe.Name != "array")
                throw new XmlRpcSerializationException();
            xe = xe.FirstChild as XmlElement;
            if (xe.Name != "data")
                throw new XmlRpcSerializationException();
            // GetValueNodeContentsForName has already moved the outer cursor past this array, so
            // restoring it afterwards continues with the next outer value.
            XmlElement saveAtParamElement = fCurrentParamElement;
            fCurrentParamElement = xe.FirstChild as XmlElement;
            PushState(StateKind.Array);

            ArrayList result = new ArrayList();
            // Each element read advances the cursor to the next value; the loop ends when it
            // becomes null, which also happens at the first sibling that is not an element.
            while (fCurrentParamElement != null)
                result.Add(Read("", iType.GetElementType(), aFormat));
            PopState();

            fCurrentParamElement = saveAtParamElement;
            // Elements are collected untyped and then copied into an array of the requested
            // element type, so iType int[] gives an int[]; an empty data element gives an empty
            // array.
            return result.ToArray(iType.GetElementType());
        }

        public override int ReadInt32(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "i4" && xe.Name != "int")
                throw new XmlRpcSerializationException();
            return int.Parse(xe.InnerText);
        }

        public override long ReadInt64(string iName)
        {
            return long.Parse(ReadWideString(iName));
        }

        public override string ReadUtf8String(string iName)
        {
            return ReadWideString(iName);
        }

        public override object ReadVariant(string iName)
        {
            // Note: XML RPC doesn't actually specify how Variants should be serialized.

            XmlElement valueNode = fCurrentParamElement;
            // Looking at the typed element advances the cursor in params and arrays, so the cursor
            // is saved and restored before the typed reader consumes the same value.
            XmlElement xe = GetValueNodeContentsForName(iName);
            fCurrentParamElement = valueNode;

            // Only these six element names are recognised; struct, array, nil and any others
            // throw.
            switch (xe.Name)
            {
                case "string":
                    return ReadWideString(iName);
                case "int":
                case "i4":
                    return ReadInt32(iName);
                case "base64":
                    return ReadBinary(iName);
                case "boolean":
                    return ReadBoolean(iName);
                case "double":
                    return ReadDouble(iName);
                case "dateTime.iso8601":
                    return ReadDateTime(iName);
                default:
                    throw new XmlRpcSerializationException("Variant type \"" + xe.Name +
                            "\" not supported for \"" + iName + "\"");
            }
        }

        public override string ReadWideString(string iName)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "string")
                throw new XmlRpcSerializationException();
            return xe.InnerText;
        }

        public override void WriteXml(string iName, XmlNode iValue)
        {
            // The node travels as its markup text in a string element, and ReadXml parses that
            // text back, reading an empty string as null.
            string s = iValue == null ? null : iValue.OuterXml;
            WriteWideString(iName, s);
        }

        public override XmlNode ReadXml(string iName)
        {
            string s = ReadWideString(iName);
            if (s == null || s.Length == 0)
                return null;
            XmlDocument d = new XmlDocument();
            d.XmlResolver = null;
            d.LoadXml(s);
            return d.DocumentElement;
        }

        public override IList ReadGenericArray(string iName, Type iType, StreamingFormat aFormat)
        {
            XmlElement xe = GetValueNodeContentsForName(iName);
            if (xe.Name != "array")
                throw new XmlRpcSerializationException();
            xe = xe.FirstChild as XmlElement;
            if (xe.Name != "data")
                throw new XmlRpcSerializationException();
            XmlElement saveAtParamElement = fCurrentParamElement;
            fCurrentParamElement = xe.FirstChild as XmlElement;
            PushState(StateKind.Array);

            IList result;
            Type genericType;
            // For the ICustomArrayType interface itself, the list comes from TypeFactory and
            // supplies its own element type. Otherwise iType must derive from a generic base whose
            // first type argument is the element type, so a class based on List<int> gives int.
            if (iType == typeof(ICustomArrayType) && TypeFactory != null)
            {
                result = TypeFactory.CreateArray();
                genericType = ((ICustomArrayType)result).ElementType;
            }
            else
            {
                genericType = iType.BaseType.GetGenericArguments()[0];
                result = (IList)Activator.CreateInstance(iType);
            }

            ICustomArrayType custom = result as ICustomArrayType;
            // The Before and After hooks bracket all element reads, so a custom list can prepare
            // before the first element and finish after the last.
            if (custom != null)
                custom.BeforeReadArray();

            // Elements are read with a null name, which array state ignores.
            while (fCurrentParamElement != null)
                result.Add(Read(null, genericType, aFormat));

            if (custom != null)
                custom.AfterReadArray();

            PopState();

            fCurrentParamElement = saveAtParamElement;
            return result;
        }

        /// <summary>
        /// Works like WriteArray without the nil case and calls the custom list's write hooks
        /// around the elements.
        /// </summary>
        public override void WriteGenericArray(string iName, IList iValue, StreamingFormat aFormat)
        {
            BeginValue(iName);
            fWriter.WriteStartElement("array");
            PushState(StateKind.Array);
            fWriter.WriteStartElement("data");
            ICustomArrayType custom = iValue as ICustomArrayType;
            if (custom != null)
                custom.BeforeWriteArray();
            foreach (object v in iValue)
                Write("", v, aFormat);
            if (custom != null)
                custom.AfterWriteArray();
            if (PopState() != StateKind.Array)
                throw new XmlRpcSerializationException("Invalid state");
            fWriter.WriteEndElement();
            fWriter.WriteEndElement();
            EndValue();
        }
    }
}
