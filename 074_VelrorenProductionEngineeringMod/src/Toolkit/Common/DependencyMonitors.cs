namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;
    using global::System.Diagnostics;

    /// <summary>The component of a <see cref="DependencyInjectionContainer"/> that watches the components it holds.</summary>
    public class ComponentDependencyMonitor : SitedComponent
    {
    }

    /// <summary>The component of a <see cref="DependencyInjectionContainer"/> that watches the services it holds.</summary>
    public class ServiceDependencyMonitor : SitedComponent
    {
    }

    /// <summary>The component of a <see cref="DependencyInjectionContainer"/> that watches its trace sources.</summary>
    public class TraceSourceMonitor : SitedComponent
    {
    }

    /// <summary>Hands out one <see cref="TraceSource"/> per name.</summary>
    public class TraceSourceCatalogService : ITraceSourceCatalogService
    {
        private readonly Dictionary<string, TraceSource> m_Sources = new Dictionary<string, TraceSource>();

        public TraceSource GetTraceSource(string sourceName)
        {
            lock (m_Sources)
            {
                TraceSource source;
                if (!m_Sources.TryGetValue(sourceName, out source))
                {
                    source = new TraceSource(sourceName);
                    m_Sources.Add(sourceName, source);
                }

                return source;
            }
        }
    }
}
