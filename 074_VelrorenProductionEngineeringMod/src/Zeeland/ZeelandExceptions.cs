namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using global::System;

    /// <summary>Thrown when the system is set up in a wrong order or state.</summary>
    public class SystemInitializationException : Exception
    {
        public SystemInitializationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Thrown when a required service is missing.</summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message)
            : base(message)
        {
        }
    }
}
