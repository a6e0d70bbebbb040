namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System;
    using global::System.ComponentModel;

    /// <summary>
    /// Binds a component to the <see cref="CompositeContainer"/> that holds it under a name; the
    /// component gets its services from the container.
    /// </summary>
    internal sealed class Site : ISite
    {
        private readonly CompositeContainer m_Container;

        public Site(CompositeContainer container, IComponent component, string name)
        {
            m_Container = container;
            Component = component;
            Name = name;
        }

        public IComponent Component { get; }

        public IContainer Container
        {
            get { return m_Container; }
        }

        public bool DesignMode
        {
            get { return false; }
        }

        public string Name { get; set; }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(ISite) ? this : m_Container.GetService(serviceType);
        }
    }
}
