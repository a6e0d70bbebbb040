// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A text box placed on a chart (title, subtitle or free text) over its stored ChartTextBox.
    /// </summary>
    public class ChartTextViewModel : TextPositionableItem
    {
        public ChartTextViewModel(ChartTextBox model, bool canEdit = true)
        {
            Model = model;
            TextModel = model;
            CanEdit = canEdit;
        }

        public ChartTextBox TextModel { get; }

        public override string Content
        {
            get { return TextModel.Text; }
            set
            {
                TextModel.Text = value;
                OnPropertyChanged("Content");
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// The shown text (the same as Content).
        /// </summary>
        public string Text
        {
            get { return Content; }
            set { Content = value; }
        }

        public OfmFont Font
        {
            get { return TextModel.Font; }
            set
            {
                TextModel.Font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        public string Alignment
        {
            get { return TextModel.Alignment; }
            set
            {
                TextModel.Alignment = value;
                OnPropertyChanged(nameof(Alignment));
            }
        }
    }
}
