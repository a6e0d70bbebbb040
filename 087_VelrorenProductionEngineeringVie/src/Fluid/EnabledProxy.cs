/*
 * Indexer yields false only for the key equal to the name passed in, and true for every other key.
 */
namespace Velroren.Production.Engineering.Views.Fluid
{
    public class EnabledProxy
    {
        private readonly string _componentName;

        public EnabledProxy(string name)
        {
            _componentName = name;
        }

        public bool this[string key]
        {
            get
            {
                return key != _componentName;
            }
        }
    }
}
