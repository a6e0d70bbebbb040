using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    public partial class DomainObjectPropertyBagViewModel<T>
    {
        /// <summary>The model's validation service, which the editors ask about single properties.</summary>
        protected IValidationService validationService = ServiceDirectory.GetService<IValidationService>();

        /// <summary>Changes a property of the object through the given setter, inside a transaction, and announces the change.</summary>
        public void SetValue(string propertyName, Action setter)
        {
            SetChildValue(DataSource, propertyName, setter);
        }

        /// <summary>Changes a property of an object that this view model shows (the object or a part of it) inside a transaction, and announces the change.</summary>
        protected void SetChildValue(object child, string propertyName, Action setter)
        {
            child.InsideTransaction(tn => setter());
            OnPropertyChanged(propertyName);
        }

        /// <summary>Maps a choice shown by the view model (for example a rate type) to the property of the object it edits.</summary>
        public virtual Dictionary<object, string> PropNamesMapCollection => null;

        /// <summary>The object's property that a view-model property shows: by default the property of the same name on the object.</summary>
        protected virtual string GetValidationPropertyNameFromViewModelPropertyName(string propertyName)
        {
            return propertyName;
        }

        /// <summary>The object's property that a view-model property shows, and the model item that holds it.</summary>
        protected virtual string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
        {
            propertyOwner = DataSource as ModelItem;
            return GetValidationPropertyNameFromViewModelPropertyName(propertyName);
        }

        /// <summary>The validation system's error on the object's property that a view-model property shows.</summary>
        protected override string GetPropertyError(string propertyName)
        {
            var name = GetValidationPropertyNameFromViewModelPropertyName(propertyName, out _);
            return name == null ? null : GetValidationSystemError(name);
        }
    }
}
