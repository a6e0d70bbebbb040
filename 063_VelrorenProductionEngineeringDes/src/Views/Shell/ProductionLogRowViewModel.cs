/*
 * Wraps one ProductionLogData entry as a read-only row for the production log view. It exposes the
 * date in local time and the property path. The display text is computed once in the constructor.
 * Every row has an empty title and the same 16-pixel info icon.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public class ProductionLogRowViewModel : ViewModel
    {
        private readonly ProductionLogData messageEntry;
        private readonly String displayValue;

        public ProductionLogRowViewModel(ProductionLogData messageEntry)
        {
            this.messageEntry = messageEntry;
            // Computed once here, so later changes to the entry are not reflected in DisplayValue.
            this.displayValue = Entry.DisplayValue();
        }

        public ProductionLogData Entry
        {
            get { return messageEntry; }
        }

        public DateTime DateLocalTime
        {
            // DateTime.ToLocalTime treats a date of unspecified kind as UTC, and leaves one
            // already marked local unchanged.
            get { return Entry.Date.ToLocalTime(); }
        }

        public string PropertyPath
        {
            get { return Entry.PropertyPath; }
        }

        public string DisplayValue
        {
            get { return displayValue; }
        }

        public override string Title
        {
            get { return string.Empty; }
        }

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.Info.ToImageSource(ImageSizes.Image16); }
        }
    }
}
