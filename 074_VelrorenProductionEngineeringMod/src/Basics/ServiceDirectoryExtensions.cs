/*
 * Replaces a registration by removing any service of that type through ServiceDirectory and then
 * adding the new instance.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class ServiceDirectoryExtensions
    {
        public static void ReplaceService(Type serviceType, object serviceInstance)
        {
            ServiceDirectory.RemoveService(serviceType);
            ServiceDirectory.AddService(serviceType, serviceInstance);
        }
    }
}
