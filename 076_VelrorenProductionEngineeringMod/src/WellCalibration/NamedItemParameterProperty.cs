/*
 * Binds a calibration parameter to one named item of type T, handing the item and property key to
 * the wrapper's providers and reporting valid only when those providers do.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class NamedItemParameterProperty<T> : WellCalibrationParameterProperty where T : NamedItem
    {
        private T NamedItem { get; }

        public NamedItemParameterProperty(ParameterWrapper parameterWrapper, T item) : base(parameterWrapper)
        {
            NamedItem = item;
            TestDefaultValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);
            InitialValueProvider?.SetPropertyKeyAndNamedItem(item, parameterWrapper.PropertyKey);
        }

        public override bool IsValid()
        {
            // A null provider is skipped rather than failing, so a property with neither provider
            // is valid.
            if (TestDefaultValueProvider != null && !TestDefaultValueProvider.isValid())
            {
                return false;
            }

            if (InitialValueProvider != null && !InitialValueProvider.isValid())
            {
                return false;
            }

            return true;
        }
    }
}
