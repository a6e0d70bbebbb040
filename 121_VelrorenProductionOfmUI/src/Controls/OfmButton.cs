/*
 * A standard WPF Button extended only with the IOfmColumn column-type property, kept as an
 * auto-property that raises no change notification.
 */
using System.Windows.Controls;
using Velroren.Production.Ofm.UI.Controls;

namespace Velroren.Production.Ofm.UI.Controls
{
    public class OfmButton : Button, IOfmColumn
    {
        #region IOfmColumn Members

        public eGridHeadersEnum ColumnType
        {
            get;
            set;
        }

        #endregion
    }
}
