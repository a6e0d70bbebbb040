using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// One component of the fluid component list (a library or user component): its data, shown
    /// and edited by property name, with its name and whether it is active or user defined.
    /// </summary>
    public class ComponentDataViewModel : DomainObjectPropertyBagViewModel<ComponentData>
    {
        public ComponentDataViewModel(ComponentData componentData)
            : base(componentData)
        {
        }

        public ComponentData ComponentData => DataSource;

        public string Name => DataSource.Name;

        public bool IsActive
        {
            get { return DataSource.IsActive; }
            set
            {
                DataSource.IsActive = value;
                OnPropertyChanged(nameof(IsActive));
            }
        }

        public bool IsUserDefined
        {
            get { return DataSource.IsUserDefined; }
            set
            {
                DataSource.IsUserDefined = value;
                OnPropertyChanged(nameof(IsUserDefined));
            }
        }
    }
}
