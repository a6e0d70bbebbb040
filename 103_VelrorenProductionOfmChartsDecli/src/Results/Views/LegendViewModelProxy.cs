/*
 * Exposes a LegendViewModel through a Freezable's Data dependency property so XAML bindings can
 * set and read it.
 */
#region References

using System.Windows;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

#endregion

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
    public class LegendViewModelProxy : Freezable
    {
        /// <summary>
        /// Freezable cloning calls this to get a blank instance before copying Data.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new LegendViewModelProxy();
        }

        /// <summary>
        /// No default metadata is given, so Data starts as null.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof (LegendViewModel),
                typeof (LegendViewModelProxy));

        #region Infrastructure

        public LegendViewModel Data
        {
            get { return (LegendViewModel) GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        #endregion
    }
}
