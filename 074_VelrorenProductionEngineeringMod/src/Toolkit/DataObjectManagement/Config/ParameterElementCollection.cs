namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config {
    using global::System.Configuration;

    /// <summary>
    /// Represents a collection of configuration information.
    /// </summary>
    /// <remarks>
    /// This element represents the &lt;Parameters&gt; element in the config file.
    /// </remarks>
    public class ParameterElementCollection : GenericConfigurationElementCollection<ParameterElement> {
        /// <summary>
        /// BasicMap lets the Parameter elements appear directly, without add, remove or clear tags.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName {
            get { return "Parameter"; }
        }

        /// <summary>
        /// Parameters are keyed by name, so two parameters with the same name collide in the map
        /// even when their target or role differs.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) {
            return ((ParameterElement)element).Name;
        }
    }
}
