/*
 * Holds a line type choice for a property row. When a Save action is attached, each new choice is
 * passed through it before being stored and announced.
 */
using System;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class AllLineTypeValueItem : BaseItem
    {
        private OfmLineType _selectedLineType;

        public AllLineTypeValueItem(string propertyName, OfmLineType selectedLineType) : base(propertyName)
        {
            this._selectedLineType = selectedLineType;
        }

        public OfmLineType SelectedLineType
        {
            get { return this._selectedLineType; }
            set
            {
                // Re-assigning the current type returns early, so Save is not called and no
                // notification is raised.
                if (value == this._selectedLineType)
                {
                    return;
                }

                if (this.IsEditable)
                {
                    this.Save(value);
                }

                this._selectedLineType = value;
                this.OnPropertyChanged("SelectedLineType");
            }
        }
        public bool IsEditable => this.Save != null;

        public Action<OfmLineType> Save { get; set; }


    }
}
