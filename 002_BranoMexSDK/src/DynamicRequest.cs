/*
 * Builds and sends a remote method call whose method name and parameters are chosen at run time. A
 * request pairs a method name with a RemoteService, which supplies the channel, the message, the
 * service name and the clone flag. Validate checks these first. The message is then initialized
 * for the service and method, and the In and InOut parameters are written in collection order.
 * After the message is finalized and dispatched, every parameter whose direction is not In gets
 * its Value read back. MakeRequest does all of this synchronously, while BeginMakeRequest and
 * EndMakeRequest split it around the channel's asynchronous dispatch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BranoMex.SDK
{
    public class DynamicRequest : Component
    {
        private string fMethodName;
        private RemoteService fRemoteService;
        private DynamicRequestParameterCollection fParameters;

        /// <summary>
        /// Method name and service stay null until set, so Validate throws if a call is made before
        /// they are assigned.
        /// </summary>
        public DynamicRequest()
        {
            fParameters = new DynamicRequestParameterCollection(this);
        }

        /// <summary>
        /// The container argument is not used; only the default setup runs.
        /// </summary>
        public DynamicRequest(IContainer Container)
            : this()
        {
        }

        public DynamicRequest(string aMethodName, RemoteService aRemoteService)
            : this(aMethodName, aRemoteService, (DynamicRequestParameterCollection)null)
        { 
        }

        /// <summary>
        /// A passed collection is adopted, not copied, and its Owner is re-pointed here, so a
        /// collection handed to two requests ends up owned by the last one built.
        /// </summary>
        public DynamicRequest(string aMethodName, RemoteService aRemoteService, DynamicRequestParameterCollection aParameterCollection)
        {
            fMethodName = aMethodName;
            fRemoteService = aRemoteService;
            if (aParameterCollection != null)
            {
                fParameters = aParameterCollection;
                fParameters.Owner = this;
            }
            else
                fParameters = new DynamicRequestParameterCollection(this);
        }

        /// <summary>
        /// The list is copied into a new ownerless collection, and each item's Collection is
        /// pointed at it; the main constructor then makes this request the owner.
        /// </summary>
        public DynamicRequest(string aMethodName, RemoteService aRemoteService, IList<DynamicRequestParameter> aParameterCollection)
            : this(aMethodName, aRemoteService, new DynamicRequestParameterCollection(null, aParameterCollection))
        {
        }

        public DynamicRequest(string aMethodName, RemoteService aRemoteService, DynamicRequestParameter[] aParameterCollection)
            : this(aMethodName, aRemoteService, new DynamicRequestParameterCollection(null, aParameterCollection))
        {
        }

        public string MethodName
        {
            get { return fMethodName; }
            set { fMethodName = value; }
        }

        public RemoteService RemoteService
        {
            get { return fRemoteService; }
            set { fRemoteService = value; }
        }

        public DynamicRequestParameterCollection Parameters
        {
            get { return fParameters; }
        }

        /// <summary>
        /// The first parameter with direction Result, or null when none has it.
        /// </summary>
        public DynamicRequestParameter ResultParameter
        {
            get { return fParameters.ResultParameter; }
        }

        /// <summary>
        /// With CloneMessage set, each call writes into its own clone of RemoteService.Message;
        /// otherwise overlapping asynchronous calls on one service share the same message.
        /// </summary>
        public IAsyncResult BeginMakeRequest(AsyncCallback cb, object state)
        {
            Validate();
            IMessage msg = RemoteService.CloneMessage ? RemoteService.Message.Clone() : RemoteService.Message;
            msg.InitializeRequestMessage(RemoteService.Channel, RemoteService.ServiceName, MethodName);
            foreach (var par in Parameters)
            {
                // Writes happen in collection order, so the order of Parameters is the order of
                // fields in the message.
                if (par.Direction == ParameterDirection.In || par.Direction == ParameterDirection.InOut)
                    msg.Write(par.Name, par.Value, par.DataType, par.StreamingFormat);
            }
            // Must follow the last Write and precede dispatch.
            msg.FinalizeMessage();
            // The returned result must be passed to EndMakeRequest, which casts it to
            // IClientAsyncResult.
            return RemoteService.Channel.AsyncDispatch(msg, cb, state);
        }

        public void EndMakeRequest(IAsyncResult ar)
        {
            // Values are read from the response message held by the async result, not from the
            // request message built in BeginMakeRequest.
            var resmsg = ((IClientAsyncResult)ar).Message;
            foreach (var par in Parameters)
            {
                // A parameter that is not In is read back, so a missing field in the response
                // surfaces here as whatever Read does.
                if (par.Direction != ParameterDirection.In)
                    par.Value = resmsg.Read(par.Name, par.DataType, par.StreamingFormat);
            }
        }

        protected virtual void InternalMakeRequest()
        {
            Validate();
            IMessage msg;
            if (RemoteService.CloneMessage)
                msg = RemoteService.Message.Clone();
            else 
                msg = RemoteService.Message;
            msg.InitializeRequestMessage(RemoteService.Channel, RemoteService.ServiceName, MethodName);
            foreach (var par in Parameters)
            {
                if (par.Direction == ParameterDirection.In || par.Direction == ParameterDirection.InOut)
                    WriteParameter(msg, par);
            }
            msg.FinalizeMessage();
            // After Dispatch returns, the same msg object is read for the outputs below, so the
            // channel is expected to load the response into it.
            RemoteService.Channel.Dispatch(msg);
            foreach (var par in Parameters)
            {
                if (par.Direction != ParameterDirection.In)
                    ReadParameter(msg, par);
            }
        }

        /// <summary>
        /// Overridable read and write hooks are used only by the synchronous path; BeginMakeRequest
        /// and EndMakeRequest call msg.Write and Read directly.
        /// </summary>
        protected virtual void ReadParameter(IMessage msg, DynamicRequestParameter par)
        {
            par.Value = msg.Read(par.Name, par.DataType, par.StreamingFormat);
        }

        protected virtual void WriteParameter(IMessage msg, DynamicRequestParameter par)
        {
            msg.Write(par.Name, par.Value, par.DataType, par.StreamingFormat);
        }

        public void MakeRequest()
        {
            InternalMakeRequest();
        }

        /// <summary>
        /// Empty hook; nothing in this class calls it.
        /// </summary>
        protected virtual void SetupDefaultRequest()
        {
        }

        /// <summary>
        /// Service, channel and message are checked before the names, so a missing service is
        /// reported even when the names are also empty.
        /// </summary>
        protected virtual void Validate()
        {
            if (RemoteService == null || RemoteService.Channel == null || RemoteService.Message == null)
                throw new DynamicRequestException("Invalid remote service");
            if (String.IsNullOrEmpty(RemoteService.ServiceName))
                throw new DynamicRequestException("Unspecified service name");
            if (String.IsNullOrEmpty(MethodName))
                throw new DynamicRequestException("Unspecified method name");
        }

        /// <summary>
        /// Returns the first case-sensitive name match and throws DynamicRequestException when none
        /// exists.
        /// </summary>
        public DynamicRequestParameter ParameterByName(string aName)
        {
            return Parameters.ParameterByName(aName);
        }
    }
}
