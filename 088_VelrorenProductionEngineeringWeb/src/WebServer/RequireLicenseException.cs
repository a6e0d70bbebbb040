/*
 * An exception type built on System.Exception that can carry a message and an inner exception.
 */
namespace Velroren.Production.Engineering.WebApi.WebServer
{
    public class RequireLicenseException : System.Exception
    {
        /// <summary>
        /// With no arguments, the message is the class name itself.
        /// </summary>
        public RequireLicenseException() : base("RequireLicenseException") {}
        public RequireLicenseException(string message) : base(message) { }
        public RequireLicenseException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
