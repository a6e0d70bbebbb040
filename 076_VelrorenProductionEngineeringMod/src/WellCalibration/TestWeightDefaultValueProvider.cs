/*
 * Supplies a constant default value of 1, ignoring the item and key it is given and always
 * reporting valid.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    public class TestWeightDefaultValueProvider : ITestDefaultValueProvider, ICloneable
    {
        public double DefaultValue => 1;

        public void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
        {
        }

        public bool isValid()
        {
            return true;
        }

        public object Clone()
        {
            return new TestWeightDefaultValueProvider();
        }
    }
}
