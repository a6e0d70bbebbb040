/*
 * Holds the entity pane and variable pane view models for a selector container, so a view can bind
 * to both through one object.
 */
using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class SelectorPaneContainerViewModel : INotifyPropertyChanged
    {
        EntityPaneViewModel _entityPaneContext;
        public EntityPaneViewModel EntityPaneContext
        {
            get { return _entityPaneContext; }
            set
            {
                // No equality check is made: every assignment raises PropertyChanged, even when
                // the same instance is assigned again, and the variable pane setter behaves the
                // same.
                _entityPaneContext = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("EntityPaneContext"));
            }
        }

        VariablePaneViewModel _variablePaneContext;
        public VariablePaneViewModel VariablePaneContext
        {
            get { return _variablePaneContext; }
            set
            {
                _variablePaneContext = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("VariablePaneContext"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
