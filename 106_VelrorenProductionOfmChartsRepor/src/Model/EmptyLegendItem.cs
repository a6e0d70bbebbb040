/*
 * Supplies a legend item with no content: its properties are plain auto-properties that raise no
 * change notification, and disposal releases nothing.
 */
namespace Velroren.Production.Ofm.Charts.Report.Model
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Velroren.Production.Ofm.Common.Annotations;

    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Legend;

   public class EmptyLegendItem : ILegendItem
    {
        public bool IsVisible { get; set; }

        public bool UseSubtitleHeaders { get; set; }

        public LegendSubTitle ParentLegendItem { get; set; }

        public void Dispose()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
