/*
 * Implements IServiceProvider for tests by answering only requests for IProvideValueTarget, with
 * the context given at construction. Every other service type gives null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.DockLegend.Testing.Support
{
    [ExcludeFromCodeCoverage]
    public class ServiceProviderDummy: IServiceProvider
    {
        public ServiceProviderDummy(IProvideValueTarget provideValueTargetContext)
        {
            this.provideValueTargetContext = provideValueTargetContext;
        }

        public object GetService(Type serviceType)
        {
            // Starting from null is what makes every type other than IProvideValueTarget return
            // null.
            object result = null;

            if (serviceType == typeof(IProvideValueTarget))
            {
                // The stored context may itself be null, as in the converter tests, so callers can
                // get null even for this type.
                result = provideValueTargetContext;
            }

            return result;
        }

        private readonly IProvideValueTarget provideValueTargetContext;
    }
}
