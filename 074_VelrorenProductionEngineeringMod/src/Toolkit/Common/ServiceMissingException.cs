using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Represents errors that occur when a service of the requested type is not found
	/// in a call throw something of the form <value>IServiceProvider.Get(Type service)</value>.
	/// </summary>
	[Serializable]
    public class ServiceMissingException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Exception" /> class.
        /// </summary>
        public ServiceMissingException() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Exception" /> class
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public ServiceMissingException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Exception" /> class
        /// with the specified error message and a reference to the inner exception
        /// that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="exception">The exception that is the cause of the current exception. </param>
        public ServiceMissingException(string message, Exception exception) : base(message, exception) { }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" />
        /// with information about the exception.
        /// </summary>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="info" /> parameter is a null reference (Nothing in Visual Basic). 
        /// </exception>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination. </param>
        /// <PermissionSet>
        ///   <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Read="*AllFiles*" PathDiscovery="*AllFiles*"/>
        /// </PermissionSet>
        protected ServiceMissingException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Builds a new instance of the exception.
        /// </summary>
        /// <param name="serviceType">Type of the service requested</param>
        /// <param name="component">Object requesting the service</param>
        public ServiceMissingException(Type serviceType, object component) :
            base(String.Format(
                global::System.Globalization.CultureInfo.CurrentCulture, ResourceStrings.ServiceMissingException_Message,
                    serviceType, component.ToString()))
        { }

        /// <summary>
        /// Builds a new instance of the exception.
        /// </summary>
        /// <param name="serviceType">Type of the service requested</param>
        /// <param name="component">Object requesting the service</param>
        public ServiceMissingException(Type serviceType, object component, Exception innerException) :
            base(String.Format(
                global::System.Globalization.CultureInfo.CurrentCulture,
                ResourceStrings.ServiceMissingException_Message, serviceType, component.ToString()), innerException)
        { }

        #endregion
    }
}
