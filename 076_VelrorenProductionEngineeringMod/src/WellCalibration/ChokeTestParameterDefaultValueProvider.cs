/*
 * Gives a choke test parameter its default value: the choke's bean size when the property key is
 * bean size, and NaN otherwise.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class ChokeTestParameterDefaultValueProvider : NamedItemTestParameterDefaultValueProvider<Choke>
    {
        public override double DefaultValue
        {
            get
            {
                if (PropertyKeyConstant == PropertyKeys.BeanSize)
                {
                    return NamedItem.BeanSize;
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        public override object Clone()
        {
            // The copy uses the parameterless constructor, so nothing from this instance is set on
            // it here.
            return new ChokeTestParameterDefaultValueProvider();
        }
    }
}
