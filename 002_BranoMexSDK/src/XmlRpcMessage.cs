/*
 * Adapts the generic message to XML-RPC by holding an XmlRpcSerializer as its serializer. The
 * Initialize methods create one in write mode for a request, response or fault, and writing and
 * reading delegate to it. Reading a stream either builds a serializer from the stream or reuses
 * the existing one. The message type, and for requests the interface and message names, are then
 * taken from the parsed document. Exceptions travel as a fault struct whose code and text let
 * ReadException rebuild a matching exception type on the receiving side.
 */
using System;
using System.IO;

using BranoMex.SDK;
using BranoMex.SDK.Types;
using BranoMex.SDK.Internal;
using BranoMex.SDK.Exceptions;
using BranoMex.SDK.Channels;

namespace BranoMex.SDK
{
    [Message]
    public class XmlRpcMessage : Message
    {
        public override IMessage Clone()
        {
            XmlRpcMessage result = new XmlRpcMessage();
            result.CloneFrom(this);
            return result;
        }

        public override string DefaultDispatcherName
        {
            get { return "xmlrpc"; }
        }

        public override void InitializeMessage(IChannel aChannel, string aInterfaceName, string aMessageName, MessageType aMessageType)
        {
            base.InitializeMessage(aChannel, aInterfaceName, aMessageName, aMessageType);
            switch (aMessageType)
            {
                case MessageType.Request:
                    // The XML-RPC method name is the interface and message joined by a period, so
                    // Calc and Add give Calc.Add, and DoReadFromStream splits it back at that
                    // period.
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.Request, aInterfaceName + "." + aMessageName);
                    break;
                case MessageType.Response:
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.Response, aInterfaceName + "." + aMessageName);
                    break;
                case MessageType.Exception:
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.FaultResponse, aInterfaceName + "." + aMessageName);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public override void InitializeExceptionMessage(IChannel aChannel, string aInterfaceName, string aMessageName, Exception aException)
        {
            base.InitializeExceptionMessage(aChannel, aInterfaceName, aMessageName, aException);
            // The fault is written at once with an empty method name, since a fault response has
            // no methodName element.
            SerializerInstance = new XmlRpcSerializer(XmlRpcType.FaultResponse, "");
            WriteException(aException);
        }

        public override void InitializeMessageEx(IChannel aChannel, MessageType aMessageType)
        {
            // No interface or message name is used here, so a request built this way writes an
            // empty methodName element.
            switch (aMessageType)
            {
                case MessageType.Request:
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.Request, "");
                    break;
                case MessageType.Response:
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.Response, "");
                    break;
                case MessageType.Exception:
                    SerializerInstance = new XmlRpcSerializer(XmlRpcType.FaultResponse, "");
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public override void Clear()
        {
            // With the serializer gone, the next DoReadFromStream parses into a new one instead of
            // reusing this one.
            SerializerInstance = null;
        }

        protected override void DoWriteToStream(Stream iStream)
        {
            SerializerInstance.WriteToStream(iStream);
        }

        protected override void DoReadFromStream(Stream iStream)
        {
            // Casting null gives null, so after Clear the first branch runs and the serializer's
            // stream constructor both creates and parses.
            XmlRpcSerializer s = (XmlRpcSerializer)SerializerInstance;

            if (s == null)
            {
                s = new XmlRpcSerializer(iStream);
                SerializerInstance = s;
            }
            else
                s.ReadFromStream(iStream);
            switch (s.Type)
            {
                case XmlRpcType.FaultResponse:
                    this.MessageType = MessageType.Exception;
                    // At this point the serializer's cursor is on the fault element, which is
                    // where ReadException reads the code and text from.
                    ProcessException();
                    break;
                case XmlRpcType.Request:
                    this.MessageType = MessageType.Request;
                    MessageName = s.MethodName;
                    // Only the first period splits: Calc.Add gives interface Calc and message Add,
                    // a.b.c gives a and b.c, and a name with no period leaves the interface empty.
                    int firstPeriod = MessageName.IndexOf('.');
                    if (firstPeriod == -1)
                        InterfaceName = "";
                    else
                    {
                        InterfaceName = MessageName.Substring(0, firstPeriod);
                        MessageName = MessageName.Substring(firstPeriod + 1);
                    }
                    break;
                case XmlRpcType.Response:
                    this.MessageType = MessageType.Response;
                    break;
            }
        }

        public override void WriteException(Exception e)
        {
            // The code chosen here is what ReadException maps back: -32600 returns as
            // XmlRpcSerializationException and -32602 as ServerSetupException, while any other
            // exception gets code 1 and a text made of its type name, a colon and a space, then
            // its message.
            if (e is XmlRpcSerializationException)
                ((XmlRpcSerializer)SerializerInstance).WriteException(-32600, e.Message);
            else if (e is ServerSetupException)
                ((XmlRpcSerializer)SerializerInstance).WriteException(-32602, e.Message);
            else
                ((XmlRpcSerializer)SerializerInstance).WriteException(1, e.GetType().Name + ": " + e.Message);
        }

        public override Exception ReadException()
        {
            int haveCode;
            string errmsg;
            ((XmlRpcSerializer)SerializerInstance).ReadException(out errmsg, out haveCode);
            switch (haveCode)
            {
                // All of these codes, including the -32600 that WriteException sends, become a
                // bare XmlRpcSerializationException, so the fault text is not carried over.
                case -32700: case -32701: case -32702:
                case -32600: case -32300: case -32603:
                    return new XmlRpcSerializationException();
                case -32602:
                    return new ServerSetupException(errmsg);
                default:
                    int p = errmsg.IndexOf(": ");
                    // The prefix before ': ' counts as a type name only when it has no space. For
                    // ArgumentException: bad value, p is 17 and the first space is at 18, so
                    // CreateException gets ArgumentException and bad value. For Bad input: x, the
                    // space at 3 comes before p = 9, so the result is a plain Exception.
                    if (p == -1 || (p > errmsg.IndexOf(' ')))
                        return new Exception(errmsg);
                    string ex = errmsg.Substring(0, p);
                    errmsg = errmsg.Substring(p + 2);

                    return CreateException(ex, errmsg);
            }
        }


        public override string ContentType
        {
            get { return "text/xml"; }
        }

        public override bool Validate(string content)
        {
            // A substring test on the raw text, without parsing: content that mentions any of the
            // three root tags passes.
            return content.IndexOf("<methodRequest>") != -1 || content.IndexOf("<methodCall>") != -1 || content.IndexOf("<methodResponse>") != -1;
        }
    }
}
