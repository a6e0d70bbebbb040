using System;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Names the service type a class provides (for example an IValidationIssueNavigator); the
    /// module that owns the class still registers it with ServiceDirectory.AddService.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ServiceDescriptorAttribute : Attribute
    {
        public ServiceDescriptorAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
