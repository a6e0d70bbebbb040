/*
 * Defines the payload sent with a filter request: the requested action, the facet and tree node
 * involved, an item name, the filter kind, and whether to run the filter at once. It is a plain
 * data holder, and nothing here enforces which fields must be set for a given action.
 */
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.UI.Controls;
using Velroren.Production.Types;
using WPG = System.Windows.Documents;

namespace Velroren.Production.Ofm.UI.Controls
{
    public class FilterEventArguments
    {
        private eFilterAction _filterAction;
        private IFacet _facet;
        private eFilterType _filterType;
        private FilterTreeModel _filterItem;

        public eFilterAction FilterAction
        {
            get { return _filterAction; }
            set { _filterAction = value; }
        }

        public IFacet Facet
        {
            get { return _facet; }
            set { _facet = value; }
        }

        public string ItemName { get; set; }

        public eFilterType FilterType
        {
            get { return _filterType; }
            set { _filterType = value; }
        }

        public FilterTreeModel FilterItem
        {
            get { return _filterItem; }
            set { _filterItem = value; }
        }

        /// <summary>
        /// As an auto-property it stays false unless the sender sets it.
        /// </summary>
        public bool ExcecuteFilterNow { get; set; }
    }
}
