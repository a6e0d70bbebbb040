// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Linq;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// View model of a chart text (OfmTextBox). The shown text is the user's text when one was
    /// typed (IsCustomText), else the generated titles joined by ", " when there are any, else the
    /// stored text.
    /// </summary>
    public class TextBoxViewModel : OfmViewModelBase
    {
        private string[] aggregatedTitles;

        public TextBoxViewModel(OfmTextBox model) : base(model, true)
        {
            DataPropertyNames = new System.Collections.Generic.List<string> { nameof(Text), nameof(IsVisible) };
        }

        public OfmTextBox Model => (OfmTextBox)_ofmModel;

        public string Text
        {
            get
            {
                if (Model.IsCustomText && !string.IsNullOrWhiteSpace(Model.CustomText))
                {
                    return Model.CustomText;
                }

                if (aggregatedTitles != null && aggregatedTitles.Any(t => !string.IsNullOrEmpty(t)))
                {
                    return string.Join(", ", aggregatedTitles.Where(t => !string.IsNullOrEmpty(t)));
                }

                return Model.Text;
            }
            set
            {
                if (Model.Text == value)
                {
                    return;
                }

                Model.Text = value;
                OnPropertyChanged();
            }
        }

        public string CustomText
        {
            get { return Model.CustomText; }
            set
            {
                if (Model.CustomText == value)
                {
                    return;
                }

                Model.CustomText = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Text));
            }
        }

        public bool IsCustomText
        {
            get { return Model.IsCustomText; }
            set
            {
                if (Model.IsCustomText == value)
                {
                    return;
                }

                Model.IsCustomText = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// The generated titles (for example the titles of the curves on an axis); not stored.
        /// </summary>
        public string[] AggregatedTitles
        {
            get { return aggregatedTitles; }
            set
            {
                aggregatedTitles = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Text));
            }
        }

        public bool IsVisible
        {
            get { return Model.IsVisible; }
            set
            {
                if (Model.IsVisible == value)
                {
                    return;
                }

                Model.IsVisible = value;
                OnPropertyChanged();
            }
        }

        public OfmFont Font => Model.Font;

        public string TextAlignment
        {
            get { return Model.TextAlignment; }
            set
            {
                if (Model.TextAlignment == value)
                {
                    return;
                }

                Model.TextAlignment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True when both view models stand over the same model.
        /// </summary>
        public bool AreModelsEqual(TextBoxViewModel other)
        {
            return other != null && ReferenceEquals(other._ofmModel, _ofmModel);
        }

        protected override void PopulateModelToViewModel()
        {
            // The view model reads through to its model, so a model change only needs announcing.
            OnPropertyChanged(string.Empty);
        }
    }
}
