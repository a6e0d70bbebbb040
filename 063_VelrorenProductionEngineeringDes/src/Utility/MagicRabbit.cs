using System;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Utility
{
    internal class ErrorCodes
    {
        /// <summary> The magic errors codes </summary>
        public enum MagicErrorCodes { Code0 = 0, Code1, Code2, Code3, Code4, Code5 };
    }

    internal static class MagicRabbit
    {
        #region Public Methods

        /// <summary> Logs the decimal symbol message when the current culture's decimal separator matches the checked symbol. </summary>
        /// <param name="display">
        /// Flag used to decide if the output should displayed to the user (EDI) or not (Trace only).
        /// </param>
        public static void Check(bool display)
        {
            const string MagicRabbitConstant = ".";

            if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(
                    MagicRabbitConstant, StringComparison.InvariantCultureIgnoreCase))
            {
                NuLogger.Error(CoreStrings.DecimalSymbolMessage,
                               display ? LogCategories.Notification : LogCategories.Warning);
            }
        }

        #endregion
    }
}
