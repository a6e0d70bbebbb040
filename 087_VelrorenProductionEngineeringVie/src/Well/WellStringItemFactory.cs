using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// One kind of item that the downhole equipment editor can put on a well string: its display
    /// name, and how it is created on a string at a depth.
    /// </summary>
    public class WellStringItemFactory
    {
        private readonly string _displayName;
        private readonly Func<WellString, double, ModelItem> _create;

        public WellStringItemFactory(string displayName, Func<WellString, double, ModelItem> create)
        {
            _displayName = displayName;
            _create = create;
        }

        /// <summary>Creates the item on the well string with its top at the given measured depth.</summary>
        public ModelItem CreateWellStringItem(WellString wellString, double topDepth)
        {
            return _create(wellString, topDepth);
        }

        public override string ToString()
        {
            return _displayName;
        }
    }
}
