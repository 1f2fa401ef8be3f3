/*
 * Defines the argument objects passed with the SDK's stream, message-initialisation,
 * message-parameter and exception events. Most values are fixed at construction and are read-only.
 * The Stream properties, InitMessageEventArgs.Exception, Retry and LoginSuccessful have setters,
 * so a handler can change what the raiser reads back from the same instance. The exception
 * arguments form a chain in which LoginNeededEventArgs extends RequestExceptionEventArgs, which
 * extends ExceptionEventArgs, so a login-needed handler also sees Retry and the exception.
 */
using System;
using System.IO;

namespace BranoMex.SDK
{
    #region Streaming events
    
    public class StreamEventArgs : System.EventArgs
    {
        private System.IO.Stream fStream;

        public StreamEventArgs(System.IO.Stream stream)
        {
            fStream = stream;
        }

        public Stream Stream
        {
            get { return fStream; }
            // Replacing the stream changes the object that whoever raised the event reads back
            // from this instance.
            set { fStream = value; }
        }
    }

    #endregion

    #region Message events

    public class InitMessageEventArgs : System.EventArgs
    {
        private IChannel fChannel;
        private string fInterfaceName;
        private string fMessageName;
        private Exception fException;

        public InitMessageEventArgs(IChannel channel, string interfaceName, string messageName, Exception ex)
        {
            fChannel = channel;
            fInterfaceName = interfaceName;
            fMessageName = messageName;
            fException = ex;
        }

        public IChannel Channel
        {
            get { return fChannel; }
        }

        public string InterfaceName
        {
            get { return fInterfaceName; }
        }

        public string MessageName
        {
            get { return fMessageName; }
        }

        public Exception Exception
        {
            get { return fException; }
            // Settable, so a handler can replace or clear the exception reported for the message
            // initialisation.
            set { fException = value; }
        }
    }

    public class MessageParamEventArgs : System.EventArgs
    {
        private string fName;
        private object fParameter;
        private Type fType;
        private StreamingFormat fStreamAs;

        public MessageParamEventArgs(string aName, object aParameter, Type aType, StreamingFormat aStreamAs)
        {
            fName = aName;
            fParameter = aParameter;
            fStreamAs = aStreamAs;
            fType = aType;
            // A declared type always wins, and the runtime type of the parameter is used only when
            // none is given. For example, ("count", 5, null) gives Type Int32, while a null
            // parameter with a null type leaves Type null.
            if (fType == null && aParameter != null)
                fType = aParameter.GetType();
        }

        public MessageParamEventArgs(string aName, object aParameter, Type aType)
            : this(aName, aParameter, aType, StreamingFormat.Default)
        {
        }

        /// <summary>
        /// Both shorter constructors stream with StreamingFormat.Default, and this one also leaves
        /// the type to be inferred from the parameter.
        /// </summary>
        public MessageParamEventArgs(string aName, object aParameter)
            : this(aName, aParameter, null, StreamingFormat.Default)
        {
        }

        public string Name
        {
            get { return fName; }
        }

        public object Parameter
        {
            get { return fParameter; }
        }

        public Type Type
        {
            get { return fType; }
        }

        public StreamingFormat StreamAs
        {
            get { return fStreamAs; }
        }
    }

    #endregion

    #region Exception

    public class ExceptionEventArgs : System.EventArgs
    {
        private Exception fException;

        public ExceptionEventArgs(Exception ex)
        {
            fException = ex;
        }

        public Exception Exception
        {
            get { return fException; }
        }
    }

    public class RequestExceptionEventArgs : ExceptionEventArgs
    {
        private bool fRetry;

        public RequestExceptionEventArgs(Exception ex)
            : base(ex)
        {
        }

        public bool Retry
        {
            get { return fRetry; }
            // Starts false until a handler sets it.
            set { fRetry = value; }
        }
    }

    public class LoginNeededEventArgs : RequestExceptionEventArgs
    {
        private bool fLoginSuccessful;

        public LoginNeededEventArgs(Exception ex)
            : base(ex)
        {
        }

        public bool LoginSuccessful
        {
            get { return fLoginSuccessful; }
            // Starts false until a handler sets it, alongside the inherited Retry flag.
            set { fLoginSuccessful = value; }
        }
    }

    #endregion

    /// <summary>
    /// Same shape as StreamEventArgs: one stream, passed in at construction and replaceable through
    /// the setter.
    /// </summary>
    public class StreamOperationEventArgs : System.EventArgs
    {
        private Stream fStream;

        public Stream Stream
        {
            get { return fStream; }
            set { fStream = value; }
        }

        public StreamOperationEventArgs(Stream stream)
        {
            fStream = stream;
        }
    }

}
