// Declares the SDK core types the kept 002 files name (the SDK's core is not part of this fragment): only the members they call.
using System;
using System.Collections.Generic;
using System.Text;

namespace BranoMex.SDK
{
    /// <summary>Marks a type the TypeManager may find by name; ActivatorClass creates its instances.</summary>
    public class RemotableAttribute : Attribute
    {
        public Type ActivatorClass { get; set; }
    }

    /// <summary>Marks a TypeActivator class.</summary>
    public class ActivatorAttribute : Attribute
    {
    }

    /// <summary>Marks a member that is not streamed.</summary>
    public class DontStreamAttribute : Attribute
    {
    }

    public enum StreamingFormat { Default, WideString, Utf8String, Decimal, Currency, Variant }

    public enum ParameterDirection { In, InOut, Result }

    public enum SCAckState { }

    public delegate void ThreadPoolCallback(ThreadPool aSender);

    public interface IHttpHeader
    {
        string this[string aName] { get; set; }
    }

    public interface IArrayType
    {
    }

    public interface IChannel
    {
    }

    public interface IClientChannel : IChannel
    {
        void Dispatch(IMessage aMessage);
        IAsyncResult AsyncDispatch(IMessage aMessage, AsyncCallback aCallback, object aUserData);
    }

    public interface IClientAsyncResult : IAsyncResult
    {
        IMessage Message { get; }
    }

    public interface IMessage
    {
        Guid ClientID { get; set; }
        IMessage Clone();
        void InitializeRequestMessage(IClientChannel aChannel, string anInterfaceName, string aMessageName);
        void Write(string aName, object aValue, Type aType, StreamingFormat aFormat);
        object Read(string aName, Type aType, StreamingFormat aFormat);
        void FinalizeMessage();
    }

    public interface IRemoteService
    {
        IMessage Message { get; }
        IClientChannel Channel { get; }
        bool CloneMessage { get; }
    }

    public interface IROProxy
    {
        bool CloneMessage { get; set; }
    }

    /// <summary>The members of the serializer that ComplexType, ArrayType and XsDateTime call.</summary>
    public abstract class Serializer
    {
        public abstract bool RecordStrictOrder { get; }
        public abstract void WriteObject(object anObject);
        public abstract void ReadObject(object anObject);
        public abstract void WriteDateTime(string aName, DateTime aValue);
        public abstract DateTime ReadDateTime(string aName);
        public abstract void WriteInt32(string aName, int aValue);
        public abstract int ReadInt32(string aName);
    }
}

namespace BranoMex.SDK.Helpers
{
    /// <summary>AnsiString buffers: one byte per character (ISO-8859-1).</summary>
    public static class BinHelpers
    {
        public static string AnsiStringFromBuffer(byte[] aBuffer)
        {
            return Encoding.Latin1.GetString(aBuffer);
        }

        public static byte[] StringToAnsiStringBuffer(string aString)
        {
            return Encoding.Latin1.GetBytes(aString);
        }
    }
}

namespace BranoMex.SDK.Pooling
{
    public enum PoolBehavior { Wait, IgnoreAndReturn }

    public delegate TItem CreateInstanceEventHandler<TItem>();

    public delegate void ExposeNonAcquiredInstancesDelegate<TItem>(LinkedList<TItem> anInstances);

    public interface IObjectPool<TItem>
    {
    }

    public interface ITypedObjectPool<TItem> : IObjectPool<TItem>
    {
        Type ObjectType { get; }
    }
}
