/*
 * Declares the remotable error types of the server side, each deriving from ServerException,
 * mostly directly, so callers can catch them as one family or by kind. Constructors come in up to
 * three forms: a parameterless one that passes a fixed default text, one taking a custom message,
 * and one taking a message plus aFromServer, which ServerException uses to prefix the text with
 * its server wording. Not every type offers all three; some lack the single-string or the
 * parameterless form.
 */
using System;
using BranoMex.SDK.Types;

namespace BranoMex.SDK.Exceptions
{
    #region Remotable exceptions
    //---------------------------------
    // Remotable exceptions

    [Remotable]
    public class InvalidMessageTypeException : ServerException
    {
        public InvalidMessageTypeException(String aMessage) : base(aMessage) { }
        public InvalidMessageTypeException(String aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class ServerSetupException : ServerException
    {
        public ServerSetupException(String aMessage) : base(aMessage) { }
        public ServerSetupException(String aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class VariantException : ServerException
    {
        public VariantException(String aMessage) : base(aMessage) { }
        public VariantException(String aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class SessionNotFoundException : ServerException
    {
        private const string sMessage = "Session could not be found.";

        public SessionNotFoundException() : base(sMessage) { }
        public SessionNotFoundException(string aMessage) : base(aMessage) { }
        public SessionNotFoundException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class SessionDoesNotHaveRequiredRolesException : ServerException
    {
        private const string sMessage = "Session does not have all the required roles for this action.";

        public SessionDoesNotHaveRequiredRolesException() : base(sMessage) { }
        public SessionDoesNotHaveRequiredRolesException(string aMessage) : base(aMessage) { }
        public SessionDoesNotHaveRequiredRolesException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    /// <summary>
    /// Internal subtype with only the from-server constructor; code outside the assembly can still
    /// catch it as SessionNotFoundException.
    /// </summary>
    [Remotable]
    internal class EROSessionNotFound : SessionNotFoundException
    {
        public EROSessionNotFound(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class LoginFailedException : ServerException
    {
        private const string sMessage = "Login failed.";

        public LoginFailedException() : base(sMessage) { }
        public LoginFailedException(string aMessage) : base(aMessage) { }
        public LoginFailedException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class NoFreeObjectsInPoolException : ServerException
    {
        /// <summary>
        /// Public so callers can reuse or match the template; {0} receives the service name and {1}
        /// the pool size.
        /// </summary>
        public const string sMessage = "There are no free objects in the pool for {0}, all {1} instances are in use. Please try again later.";
        /// <summary>
        /// The arguments go to Format as (service name, pool size), the reverse of the parameter
        /// order: (5, "Orders") gives "...pool for Orders, all 5 instances are in use...".
        /// </summary>
        public NoFreeObjectsInPoolException(Int32 aPoolSize, string aServiceName) : base(String.Format(sMessage, aServiceName, aPoolSize)) { }
        public NoFreeObjectsInPoolException(string aMessage) : base(aMessage) { }
        public NoFreeObjectsInPoolException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class InstanceBusyException : ServerException
    {
        public const string sMessage = "The service instance is busy. Please try again later.";

        public InstanceBusyException() : base(sMessage) { }
        public InstanceBusyException(string aMessage) : base(aMessage) { }
        public InstanceBusyException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class SingletonBusyException : InstanceBusyException
    {
        /// <summary>
        /// new hides the inherited constant, so the parameterless constructor below passes the
        /// singleton text to InstanceBusyException(string) instead of the base type's own default.
        /// </summary>
        public new const string sMessage = "The singleton instance is busy. Please try again later.";

        public SingletonBusyException() : base(sMessage) { }
        public SingletonBusyException(string aMessage) : base(aMessage) { }
        public SingletonBusyException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class TooManySessionsException : ServerException
    {
        private const string sMessage = "Too many sessions. Please try again later.";
        /// <summary>
        /// There is no single-string constructor here, so a custom message is only accepted
        /// together with aFromServer.
        /// </summary>
        public TooManySessionsException() : base(sMessage) { }
        public TooManySessionsException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    [Remotable]
    public class SessionsHasBeedDisposedException : ServerException
    {
        private const string sMessage = "This session has already beed disposed.";
        public SessionsHasBeedDisposedException() : base(sMessage) { }
        /// <summary>
        /// As with TooManySessionsException, a custom message needs the aFromServer form.
        /// </summary>
        public SessionsHasBeedDisposedException(string aMessage, bool aFromServer) : base(aMessage, aFromServer) { }
    }

    #endregion

}
