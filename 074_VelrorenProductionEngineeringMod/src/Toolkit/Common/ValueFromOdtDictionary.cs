using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public static class ValueFromOdtDictionary
    {
        public static double DoubleValue(this IOdtDictionary odt, string propertyName)
        {
            double retVal = Convert.ToDouble(odt[propertyName]);
            return retVal;
        }
    }
}
