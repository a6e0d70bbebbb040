/*
 * Exposes the chart's margins and title heights from an ITitleControlModel as bindable properties
 * and combines them into one Thickness. It holds no values itself: each getter reads the model,
 * and each setter writes the model and then announces only Thickness, never the property's own
 * name. The title and subtitle heights are added to the top edge.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class AnalysisThickness : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        public AnalysisThickness(ITitleControlModel model)
        {
            Model = model;
        }

        public double Left
        {
            get { return Model.LeftChartMargin; }
            // Raises Thickness even when the value is unchanged, and does not raise Left, so a
            // binding to Left alone is not refreshed by this setter. Changes made directly on the
            // model raise nothing here.
            set
            {
                Model.LeftChartMargin = value;
                OnPropertyChanged("Thickness");
            }
        }
        public double Top
        {
            get { return Model.TopChartMargin; }
            set
            {
                Model.TopChartMargin = value;
                OnPropertyChanged("Thickness");
            }
        }

        public double Right
        {
            get { return Model.RightChartMargin; }
            set
            {
                Model.RightChartMargin = value;
                OnPropertyChanged("Thickness");
            }
        }
        public double Bottom
        {
            get { return Model.BottomChartMargin; }
            set
            {
                Model.BottomChartMargin = value;
                OnPropertyChanged("Thickness");
            }

        }

        public double TitleHeight
        {
            get { return Model.TitleMargin; }
            set
            {
                Model.TitleMargin = value;
                OnPropertyChanged("Thickness");
            }
        }
        public double SubTitleHeight
        {
            get { return Model.SubTitleMargin; }
            set
            {
                Model.SubTitleMargin = value;
                OnPropertyChanged("Thickness");
            }
        }

        private ITitleControlModel Model { get; }

        /// <summary>
        /// Built anew on every read. Example: Left 10, Top 5, TitleHeight 20, SubTitleHeight 15,
        /// Right 8 and Bottom 6 give (10, 40, 8, 6).
        /// </summary>
        public System.Windows.Thickness Thickness => new System.Windows.Thickness(Left, Top + TitleHeight + SubTitleHeight, Right, Bottom);
    }
}
