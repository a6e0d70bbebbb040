/*
 * Paired string and byte codes for INJ, PROD, NO and YES. The byte values do not follow
 * declaration order, so match the codes by name, not by position.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    internal static class ModeCodes
    {
        public const string InjString = "INJ";

        public const string ProdString = "PROD";

        public const string NoString = "NO";

        public const string YesString = "YES";

        public const byte Inj = 2;

        public const byte Prod = 1;

        public const byte No = 3;

        public const byte Yes = 4;
    }
}
