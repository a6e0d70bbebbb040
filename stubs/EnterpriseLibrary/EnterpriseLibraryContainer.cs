// Stand-in for the Enterprise Library 5.0 container (Microsoft.Practices.EnterpriseLibrary.Common),
// which can't be had here, over the served CommonServiceLocator. With no configuration block, the
// default container creates each asked object once per name; a trace listener it creates carries
// that name and joins the .NET trace listeners, where the logger's entries go.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CommonServiceLocator;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public static class EnterpriseLibraryContainer
    {
        public static IServiceLocator Current { get; set; }

        public static IServiceLocator CreateDefaultContainer()
        {
            return new DefaultContainer();
        }

        private sealed class DefaultContainer : ServiceLocatorImplBase
        {
            private readonly Dictionary<Tuple<Type, string>, object> instances = new Dictionary<Tuple<Type, string>, object>();

            protected override object DoGetInstance(Type serviceType, string key)
            {
                lock (instances)
                {
                    var id = Tuple.Create(serviceType, key ?? string.Empty);
                    if (!instances.TryGetValue(id, out var instance))
                    {
                        instance = Activator.CreateInstance(serviceType);
                        if (instance is TraceListener listener)
                        {
                            listener.Name = key;
                            Trace.Listeners.Add(listener);
                        }

                        instances.Add(id, instance);
                    }

                    return instance;
                }
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                lock (instances)
                {
                    return instances.Where(i => i.Key.Item1 == serviceType).Select(i => i.Value).ToList();
                }
            }
        }
    }
}
