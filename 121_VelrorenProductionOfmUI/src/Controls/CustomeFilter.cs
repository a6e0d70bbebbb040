/*
 * Carries the settings of a custom filter as mutable properties over backing fields, with no logic
 * or validation of its own.
 */
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Production.Ofm.UI.Controls
{
    public class CustomeFilter
    {
        private bool _includeDictionary;
        /// <summary>
        /// Defaults to Custom, so a new instance reports the custom kind until a caller assigns
        /// another.
        /// </summary>
        private eFilterType _filterType = eFilterType.Custom;
        /// <summary>
        /// Starts as an empty list rather than null, though the setter can replace it with null;
        /// the getter returns this same list, so a caller that adds to it changes this object.
        /// </summary>
        private List<string> _operations = new List<string>();
        private string _rootName;

        public bool IncludeDictionary
        {
            get { return _includeDictionary; }
            set { _includeDictionary = value; }
        }

        public eFilterType FilterType
        {
            get { return _filterType; }
            set { _filterType = value; }
        }

        public List<string> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        public string RootName
        {
            get { return _rootName; }
            set { _rootName = value; }
        }
    }
}
