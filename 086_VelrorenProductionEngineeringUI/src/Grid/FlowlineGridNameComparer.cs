/*
 * IComparer for ListCollectionView.CustomSort that orders ViewModelGridItem<Flowline> rows by
 * their data source's Name using AlphaNumericComparer. Descending order is produced by negating
 * the result.
 */
using System.Collections;
using System.ComponentModel;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class FlowlineGridNameComparer : IComparer
    {
        #region Members

        private readonly AlphaNumericComparer _alphaNumericComparer;

        private readonly int _multiplier;

        #endregion //Members

        #region Constructor

        public FlowlineGridNameComparer(ListSortDirection sortDirection)
        {
            _alphaNumericComparer = new AlphaNumericComparer();
            // Example: if the comparer returns -1 for "A" against "B", a descending sort turns it
            // into 1, so "B" comes first.
            _multiplier = sortDirection == ListSortDirection.Ascending ? 1 : -1;
        }

        #endregion //Constructor

        #region Public methods

        public int Compare(object lhs,object rhs)
        {

            // Direct casts: any row of another type throws InvalidCastException.
            ViewModelGridItem<Flowline> flowlineLhs = (ViewModelGridItem<Flowline>)lhs;
            ViewModelGridItem<Flowline> flowlineRhs = (ViewModelGridItem<Flowline>)rhs;

            return _multiplier * _alphaNumericComparer.Compare(
                       flowlineLhs.ViewModel.DataSource.Name,
                       flowlineRhs.ViewModel.DataSource.Name);


        }

        #endregion //Public methods
    }
}
