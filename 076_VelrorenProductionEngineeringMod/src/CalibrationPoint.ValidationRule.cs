/*
 * Adds to CalibrationPoint a ValidationRule reference kept in a private field; any caller can read
 * it, but only code in the same assembly can set it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CalibrationPoint
    {
        private ValidationRule validationRule;
		public ValidationRule ValidationRule
		{
			get { return validationRule; }
			internal set { validationRule = value; }
		}
    }

}
