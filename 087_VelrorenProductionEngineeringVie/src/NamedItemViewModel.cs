/*
 * Wraps a named item so that view models can be sorted by name and compared by the item they wrap.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class NamedItemViewModel : DomainObjectPropertyBagViewModel<NamedItem>, IComparable<NamedItemViewModel>
    {
        /// <summary>
        /// One comparer instance shared by all CompareTo calls.
        /// </summary>
        private static readonly AlphaNumericComparer Comparer = new AlphaNumericComparer();

        public NamedItemViewModel(NamedItem item)
            : base(item)
        {
        }

        #region  IComparable<NamedItemViewModel> Members 

        public int CompareTo(NamedItemViewModel other)
        {
            return Comparer.Compare(DataSource.Name, other.DataSource.Name);
        }

        public override bool Equals(object obj) //NOSONAR
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact same runtime type, so a derived view model never equals a base
            // one, even over the same item.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var other = (NamedItemViewModel) obj;
            return other.DataSource.Equals(DataSource);
        }

        public override int GetHashCode() //NOSONAR
        {
            // Uses the wrapped item's hash, which keeps it consistent with Equals, since Equals
            // also compares the wrapped items.
            return DataSource.GetHashCode();
        }
        #endregion
    }
}
