namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    using System.Collections.Generic;

    /// <summary>
    /// A named group of inspector properties whose expanded or collapsed state is kept per unique
    /// name.
    /// </summary>
    public class GroupItem : BaseItem
    {
        private bool _isOpen;

        public GroupItem(string groupName, string uniqueName)
            : base(groupName)
        {
            this.UniqueName = uniqueName;
            this.Properties = new List<BaseItem>();

            // When the service is absent or not a SpectorService, or has no stored status, the
            // group starts collapsed.
            bool? isOpen = (OfmServices.SpectorService as SpectorService)?.GetOpenStatus(this.UniqueName);
            if (isOpen.HasValue)
            {
                _isOpen = isOpen.Value;
            }
        }

        /// <summary>
        /// Gets the list of properties in this group.
        /// </summary>
        public IList<BaseItem> Properties { get; }

        /// <summary>
        /// Gets the group name which is not user editable.
        /// </summary>
        public string UniqueName { get; }

        /// <summary>
        /// Gets or sets the IsOpen property which is used to change the Expansion state of the corresponding Property editor item.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                // Every assignment stores and notifies, even for an unchanged value.
                _isOpen = value;
                this.OnPropertyChanged("IsOpen");

                (OfmServices.SpectorService as SpectorService)?.SetOpenStatus(this.UniqueName, value);
            }
        }
    }
}
