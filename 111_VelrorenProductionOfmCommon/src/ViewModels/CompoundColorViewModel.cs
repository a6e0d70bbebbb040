// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using System;
using System.ComponentModel;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// Edits a stored default/custom colour as WPF colours; every change of the model is raised
    /// here too.
    /// </summary>
    public class CompoundColorViewModel : ViewModelBase
    {
        private OfmCompoundColor model;

        public CompoundColorViewModel(OfmCompoundColor model)
        {
            this.model = model ?? throw new ArgumentNullException(nameof(model));
            model.PropertyChanged += ModelOnPropertyChanged;
        }

        public Color DefaultColor
        {
            get { return model.DefaultColor.ToColor(); }
            set { model.DefaultColor = value.ToOfmColor(); }
        }

        public Color CustomColor
        {
            get { return model.CustomColor.ToColor(); }
            set { model.CustomColor = value.ToOfmColor(); }
        }

        public bool IsDefaultColor
        {
            get { return model.IsDefaultColor; }
            set { model.IsDefaultColor = value; }
        }

        /// <summary>The colour in force: the default one, or the custom one once set.</summary>
        public Color Color => IsDefaultColor ? DefaultColor : CustomColor;

        public SolidColorBrush Brush => new SolidColorBrush(Color);

        /// <summary>Shows another stored colour (for example a curve's persisted one).</summary>
        public void UpdateModel(OfmCompoundColor newModel)
        {
            model.PropertyChanged -= ModelOnPropertyChanged;
            model = newModel ?? throw new ArgumentNullException(nameof(newModel));
            model.PropertyChanged += ModelOnPropertyChanged;
            OnPropertyChanged(nameof(Color));
        }

        /// <summary>Sets the default colour (a colour the user chose stays in force).</summary>
        public void UpdateCompoundColor(Color color)
        {
            DefaultColor = color;
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
            OnPropertyChanged(nameof(Color));
        }
    }
}
