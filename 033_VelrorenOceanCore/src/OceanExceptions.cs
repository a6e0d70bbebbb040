using System;
using System.Runtime.Serialization;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Thrown when the system is set up, torn down or changed in a state that does not allow it.
    /// </summary>
    [Serializable]
    public class SystemInitializationException : Exception
    {
        public SystemInitializationException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a module type cannot be resolved, loaded or is no module.
    /// </summary>
    [Serializable]
    public class ModuleException : Exception
    {
        public ModuleException(string message) : base(message) { }

        public ModuleException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Thrown when a module trust is unknown, redefined or not met.
    /// </summary>
    [Serializable]
    public class ModuleTrustException : Exception
    {
        public ModuleTrustException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a part of the system is used before its lifecycle has made it ready.
    /// </summary>
    [Serializable]
    public class LifecycleException : Exception
    {
        public LifecycleException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when a required service is not registered.
    /// </summary>
    [Serializable]
    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message) { }
    }

    /// <summary>
    /// Base of the transaction exceptions.
    /// </summary>
    [Serializable]
    public class TransactionException : Exception
    {
        public TransactionException() { }

        public TransactionException(string message) : base(message) { }

        public TransactionException(string message, Exception inner) : base(message, inner) { }

        protected TransactionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Base of the exceptions about a plug-in.
    /// </summary>
    [Serializable]
    public class PluginException : Exception
    {
        public PluginException() { }
    }

    /// <summary>
    /// Thrown when the files of a plug-in cannot be run, copied or deleted.
    /// </summary>
    [Serializable]
    public class PluginFileManagerException : Exception
    {
        public PluginFileManagerException(string message, Exception inner) : base(message, inner) { }
    }
}
