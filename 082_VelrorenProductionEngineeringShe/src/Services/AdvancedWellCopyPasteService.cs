namespace Velroren.Production.Engineering.Shell.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Impl;

    /// <summary>
    /// This class implements the <see cref="IAdvancedWellCopyPasteService"/>.
    /// </summary>
    internal class AdvancedWellCopyPasteService : IAdvancedWellCopyPasteService
    {
        /// <summary>
        /// use it to indicates whether this service is active.
        /// </summary>
        private bool m_isActive;

        /// <summary>
        /// Gets the items which are currently selected for advanced copy paste.
        /// </summary>
        private readonly List<DurableId> m_SelectedIds = new List<DurableId>();

        /// <summary>
        /// Sets the items which are currently selected for the advanced copy paste.
        /// </summary>
        /// <param name="selectedItems">the items to select for the advanced copy paste.</param>
        public void SetSelectedItems(IEnumerable<DurableId> selectedItems)
        {
            var selectedEquipmentDroids = this.GenerateSelectedOnlyItems(selectedItems);

            this.Reset();
            this.m_SelectedIds.AddRange(selectedEquipmentDroids);
        }

        /// <summary>
        /// Gets the items which are currently selected for advanced copy paste.
        /// </summary>
        public IEnumerable<DurableId> SelectedItems
        {
            get
            {
                return this.m_SelectedIds;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// use it to indicates whether this service is active.
        /// </value>
        public bool IsActive
        {
            get
            {
                return this.m_isActive;
            }

            private set
            {
                this.m_isActive = value;
            }
        }

        /// <summary>
        /// This method allows this service to reset and revert back to a non-active
        /// status.
        /// </summary>
        public void Reset()
        {
            this.IsActive = false;
            this.m_SelectedIds.Clear();
        }

        /// <summary>
        /// from selectedItems return only equipments.
        /// </summary>
        /// <param name="selectedItems">the selected equipments.</param>
        /// <returns>returns only the equipments from all selected gui items.</returns>
        private IEnumerable<DurableId> GenerateSelectedOnlyItems(IEnumerable<DurableId> selectedItems)
        {
            var selectedEquipmentDroids = selectedItems;

            this.IsActive = selectedEquipmentDroids.Any();

            string separatorTypeName = "Separator";

            foreach (DurableId eachId in selectedEquipmentDroids)
            {
                if (separatorTypeName.Equals(eachId.TypeName))
                {
                    continue;
                }

                yield return eachId;
            }
        }
    }
}
