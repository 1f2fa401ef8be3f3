using System;
using System.Collections;
using System.ComponentModel;
using BranoMex.SDK.Types;
using BranoMex.SDK.Exceptions;

namespace BranoMex.SDK
{
    #region Class DynamicRequestException

    /// <summary>
    /// The DynamicRequestException class represents an exception that occurred in the DynamicRequest class (or any other 
    /// part that implements dynamic invocation).
    /// </summary>
    public class DynamicRequestException : Exception
    {
        /// <summary>
        /// Takes the text as is. The params overload below formats the message with String.Format.
        /// </summary>
        public DynamicRequestException(string aMessage) : base(aMessage)
        {
        }

        /// <summary>
        /// Braces in aMessage are read as format items, so a literal brace must be doubled.
        /// </summary>
        public DynamicRequestException(string aMessage, params object[] aArguments) : base(String.Format(aMessage,  aArguments))
        {
        }
    }

    #endregion

    #region Class RemoteService
    /// <summary>
    /// <para>
    /// A RemoteService component can serve as a convenient helper for code generators or advanced users to enable dynamic
    /// invocations of server-side services without prior knowledge about the service contract.
    /// </para>
    /// 
    /// <para>
    /// A Remote Service component wraps a message, channel and service name into a single entity, which makes it easy
    /// to pass them around. It also includes a flag to clone the message before each call.
    /// </para>
    /// </summary>
    public class RemoteService : Component, IRemoteService
    {
        private IClientChannel fChannel;
        private bool fCloneMessage;
        private IMessage fMessage;
        private string fServiceName;
        
        /// <summary>
        /// The default constructor, that creates a new instance of a RemoteService Component.
        /// </summary>
        public RemoteService()
        {
        }

        /// <summary>
        /// A helper constructor that configures a new instance of a RemoteService component using passed in values.
        /// </summary>
        /// <param name="aMessage">The Message that will be used for all invocations</param>
        /// <param name="aChannel">The Channel that will be used for all invocations</param>
        /// <param name="aCloneMessage">A flag to specify that the Message should be cloned before each call</param>
        /// <param name="aServiceName">The ServiceName that should be passed to all invocations</param>
        public RemoteService(IMessage aMessage, IClientChannel aChannel, bool aCloneMessage, string aServiceName)
        {
            this.Message = aMessage;
            this.Channel = aChannel;
            this.CloneMessage = aCloneMessage;
            this.ServiceName = aServiceName;
        }

        /// <summary>
        /// A constructor taking an IContainer, as used by the designer.
        /// </summary>
        /// <param name="aContainer">The container (not used)</param>
        public RemoteService(IContainer aContainer)
        {
        }

        /// <summary>
        /// The Message instance that should be used by this RemoteService component.
        /// </summary>
        public IMessage Message
        {
            get
            {
                return fMessage;
            }
            set
            {
                fMessage = value;
            }
        }

        /// <summary>
        /// The Channel instance that should be used by this RemoteService component.
        /// </summary>
        public IClientChannel Channel
        {
            get
            {
                return fChannel;
            }
            set
            {
                fChannel = value;
            }
        }

        /// <summary>
        /// Set this flag to true to clone the message before each call.
        /// </summary>
        [DefaultValue(false)]
        public bool CloneMessage
        {
            get
            {
                return fCloneMessage;
            }
            set
            {
                fCloneMessage = value;
            }
        }

        /// <summary>
        /// Old, depricated property that forwards to <see cref="CloneMessage" />.
        /// </summary>
        [Obsolete("Please use CloneMessage property")]
        public bool CloneMesage
        {
            get
            {
                return this.CloneMessage;
            }
            set
            {
                CloneMessage = value;
            }
        }

        /// <summary>
        /// The ServiceName to be passed to the message before each invocation.
        /// </summary>
        public string ServiceName
        {
            get
            {
                return fServiceName;
            }
            set
            {
                fServiceName = value;
            }
        }

    }

    #endregion


    #region DynamicRequest Support

    /// <summary>
    /// A DynamicRequestParameter instance represents a single parameter for a dynamic request.
    /// </summary>
    public class DynamicRequestParameter
    {
        private string fName;
        private string fDataTypeName;
        private ParameterDirection fDirection;
        private object fValue;
        private DynamicRequestParameterCollection fCollection;

        /// <summary>
        /// Creates a new instance of a DynamicRequestParameter.
        /// </summary>
        public DynamicRequestParameter()
        {
        }

        /// <summary>
        /// Creates a new instance of a DynamicRequestParameter with pre-defined values.
        /// </summary>
        /// <param name="aName">The name to use for the parameter when sending to the server (will also be the name returned to the caller)</param>
        /// <param name="aDataTypeName">The type to use for sending the parameter to the server. Must exist in the active TypeManager (ie the file must have been loaded), or sending will fail.</param>
        /// <param name="aDirection">Direction to use for the parameter. See <see cref="ParameterDirection" /> for more details.</param>
        public DynamicRequestParameter(string aName, string aDataTypeName, ParameterDirection aDirection)
        {
            this.fName = aName;
            this.fDataTypeName = aDataTypeName;
            this.fDirection = aDirection;
        }

        /// <summary>
        /// Creates a new instance of a DynamicRequestParameter with pre-defined values.
        /// </summary>
        /// <param name="aName">The name to use for the parameter when sending to the server (will also be the name returned to the caller)</param>
        /// <param name="aDataTypeName">The type to use for sending the parameter to the server. Must exist in the active TypeManager (ie the file must have been loaded), or sending will fail.</param>
        /// <param name="aDirection">Direction to use for the parameter. See <see cref="ParameterDirection" /> for more details.</param>
        /// <param name="aValue">The value to initialize the parameter to.</param>
        public DynamicRequestParameter(string aName, string aDataTypeName, ParameterDirection aDirection, object aValue) : 
            this(aName, aDataTypeName, aDirection)
        {
            this.fValue = aValue;
        }

        /// <summary>
        /// The name to use for the parameter when sending to the server (will also be the name returned to the caller)
        /// </summary>
        public string Name
        {
            get
            {
                return fName;
            }
            set
            {
                fName = value;
            }
        }

        /// <summary>
        /// The type to use for sending the parameter to the server. Must exist in the active TypeManager (ie the file must have been loaded), or sending will fail.
        /// </summary>
        public string DataTypeName
        {
            get
            {
                return fDataTypeName;
            }
            set
            {
                fDataTypeName = value;
            }
        }

        /// <summary>
        /// The Type of the Parameter (derived from DataTypeName, via the TypeManager).
        /// </summary>
        public Type DataType
        {
            get
            {
                // Looked up on every access, so its result follows whatever types are currently
                // loaded in the TypeManager.
                return TypeManager.FindAnyType(DataTypeName);
            }
        }

        /// <summary>
        /// The Direction to use for the parameter. See <see cref="ParameterDirection" /> for more details.
        /// </summary>
        public ParameterDirection Direction
        {
            get
            {
                return fDirection;
            }
            set
            {
                fDirection = value;
            }
        }

        /// <summary>
        /// The value of the parameter.
        /// </summary>
        public object Value
        {
            get
            {
                return fValue;
            }
            set
            {
                fValue = value;
            }
        }

        /// <summary>
        /// A reference to the collection the parameter belongs to.
        /// </summary>
        public DynamicRequestParameterCollection Collection
        {
            get
            {
                return fCollection;
            }
            // Set only by DynamicRequestParameterCollection.Add. A parameter added to two
            // collections keeps a reference to the last one.
            internal set
            {
                fCollection = value;
            }
        }

        /// <summary>
        /// The StreamingFormat for the Parameter (derived from the DataTypeName)
        /// </summary>
        public StreamingFormat StreamingFormat
        {
            get
            {
                return GetStreamingFormat(fDataTypeName);
            }
        }

        /// <summary>
        /// Returns the StreamingFormat for a DataTypeName as defined by the IMessage interface.
        /// </summary>
        /// <param name="aDataTypeName">The name of the type as used to index the TypeManager</param>
        /// <returns>The StreamingFormat for the type</returns>
        public static StreamingFormat GetStreamingFormat(string aDataTypeName)
        {
            // The comparison ignores case, so "WideString" and "widestring" both map to
            // WideString. A null name or an unknown name gives Default.
            if (aDataTypeName == null)
                return StreamingFormat.Default;
            switch (aDataTypeName.ToLower()) {
                case "widestring":
                    return StreamingFormat.WideString;
                case "decimal":
                    return StreamingFormat.Decimal;
                case "utf8string":
                    return StreamingFormat.Utf8String;
                case "variant":
                    return StreamingFormat.Variant;
                case "currency":
                    return StreamingFormat.Currency;
                default:
                    return StreamingFormat.Default;
            }
        }

        public override string ToString()
        {
            return String.Format("{0}: {1}", this.Name, this.DataTypeName);
        }

    }

    /// <summary>
    /// A collection of DynamicRequestParameter entries
    /// </summary>
    public class DynamicRequestParameterCollection : System.Collections.Generic.List<DynamicRequestParameter>
    {
        private DynamicRequest fOwner;

        internal DynamicRequestParameterCollection(DynamicRequest aOwner)
        {
            this.fOwner = aOwner;
        }

        /// <summary>
        /// Goes through the collection's own Add, so each copied parameter gets its Collection set
        /// to this collection.
        /// </summary>
        internal DynamicRequestParameterCollection(DynamicRequest aOwner, System.Collections.Generic.IList<DynamicRequestParameter> aParameterCollection) : this(aOwner)
        {
            if (aParameterCollection == null)
                return;
            foreach (DynamicRequestParameter p in aParameterCollection)
                Add(p);
        }

        internal DynamicRequestParameterCollection(DynamicRequest aOwner, DynamicRequestParameter[] aParameterCollection) : this(aOwner)
        {
            if (aParameterCollection == null)
                return;
            foreach (DynamicRequestParameter p in aParameterCollection)
                Add(p);
        }

        /// <summary>
        /// The Owner (in this case a <see cref="DynamicRequest" />) the collection is attached to.
        /// </summary>
        public DynamicRequest Owner
        {
            get
            {
                return fOwner;
            }
            internal set
            {
                fOwner = value;
            }
        }

        /// <summary>
        /// The result parameter of the collection (if any). Will return null if no parameter is set to <see cref="ParameterDirection.Result" />.
        /// </summary>
        public DynamicRequestParameter ResultParameter
        {
            get
            {
                // Returns the first Result parameter. Any later ones are ignored.
                for (int i = 0; i < base.Count; i++) {
                    if (base[i].Direction == ParameterDirection.Result)
                        return base[i];
                }
                return null;
            }
        }

        /// <summary>
        /// Creates a new DynamicRequestParameter and adds it to the collection.
        /// </summary>
        /// <param name="aName">The name to use for the parameter when sending to the server (will also be the name returned to the caller)</param>
        /// <param name="aDataTypeName">The type to use for sending the parameter to the server. Must exist in the active TypeManager (ie the file must have been loaded), or sending will fail.</param>
        /// <param name="aDirection">Direction to use for the parameter. See <see cref="ParameterDirection" /> for more details.</param>
        /// <param name="aValue">The value to initialize the parameter to.</param>
        /// <returns>The newly created and added DynamicRequestParameter</returns>
        public DynamicRequestParameter Add(string aName, string aDataTypeName, ParameterDirection aDirection, object aValue)
        {
            DynamicRequestParameter result = new DynamicRequestParameter(aName, aDataTypeName, aDirection, aValue);
            base.Add(result);
            result.Collection = this;
            return result;
        }

        /// <summary>
        /// Creates a new DynamicRequestParameter and adds it to the collection.
        /// </summary>
        /// <param name="aName">The name to use for the parameter when sending to the server (will also be the name returned to the caller)</param>
        /// <param name="aDataTypeName">The type to use for sending the parameter to the server. Must exist in the active TypeManager (ie the file must have been loaded), or sending will fail.</param>
        /// <param name="aDirection">Direction to use for the parameter. See <see cref="ParameterDirection" /> for more details.</param>
        /// <returns>The newly created and added DynamicRequestParameter</returns>
        public DynamicRequestParameter Add(string aName, string aDataTypeName, ParameterDirection aDirection)
        {
            DynamicRequestParameter result = new DynamicRequestParameter(aName, aDataTypeName, aDirection);
            base.Add(result);
            result.Collection = this;
            return result;
        }

        /// <summary>
        /// Adds an existing DynamicRequestParameter to the collection.
        /// </summary>
        /// <param name="aParameter">The DynamicRequestParameter to add to the collection</param>
        /// <returns>The DynamicRequestParameter added to the collection. Same as the one passed in, so actually not that helpful, except for chaining.</returns>
        public DynamicRequestParameter Add(DynamicRequestParameter aParameter)
        {
            base.Add(aParameter);
            aParameter.Collection = this;
            return aParameter;
        }

        /// <summary>
        /// Returns the DynamicRequestParameter by the given name.
        /// </summary>
        /// <param name="aName">The name of the parameter to look up</param>
        /// <returns>A reference to the desired parameter</returns>
        public DynamicRequestParameter ParameterByName(string aName)
        {
            // The name match is exact and case-sensitive. If names are duplicated, the first match
            // is returned.
            DynamicRequestParameter result = base.Find(delegate(DynamicRequestParameter dp) { return dp.Name == aName;  });
            // Throws instead of returning null, so callers must know the parameter exists.
            if (result == null)
                throw new DynamicRequestException(String.Format("Parameter {0} not found", aName));
            return result;
        }
    }

    #endregion

}
