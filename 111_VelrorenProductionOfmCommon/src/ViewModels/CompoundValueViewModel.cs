// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using System;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// Edits a stored default/custom setting: reads and writes go to the model, and every change of
    /// the model is raised here too, with Value (the value that applies) each time.
    /// </summary>
    public class CompoundValueViewModel<T> : ViewModelBase where T : IComparable
    {
        private OfmCompoundValue<T> model;

        public CompoundValueViewModel(OfmCompoundValue<T> model)
        {
            UpdateModel(model);
        }

        public T DefaultValue
        {
            get { return model.DefaultValue; }
            set { model.DefaultValue = value; }
        }

        public T CustomValue
        {
            get { return model.CustomValue; }
            set { model.CustomValue = value; }
        }

        public bool IsDefaultValue
        {
            get { return model.IsDefaultValue; }
            set { model.IsDefaultValue = value; }
        }

        /// <summary>
        /// The default value while IsDefaultValue is set, else the custom value.
        /// </summary>
        /// <summary>The value in force; setting it sets the custom value and leaves the default.</summary>
        public T Value
        {
            get { return IsDefaultValue ? DefaultValue : CustomValue; }
            set
            {
                CustomValue = value;
                IsDefaultValue = false;
            }
        }

        /// <summary>While set, changes of the model are not raised (the map sets several values at once).</summary>
        public bool TurnOffPropertyChange { get; set; }

        /// <summary>
        /// Edits another model from now on.
        /// </summary>
        public void UpdateModel(OfmCompoundValue<T> newModel)
        {
            if (model != null)
            {
                model.PropertyChanged -= ModelOnPropertyChanged;
            }

            model = newModel ?? throw new ArgumentNullException(nameof(newModel));
            model.PropertyChanged += ModelOnPropertyChanged;
            OnPropertyChanged(nameof(Value));
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (TurnOffPropertyChange)
            {
                return;
            }

            OnPropertyChanged(e.PropertyName);
            OnPropertyChanged(nameof(Value));
        }
    }
}
