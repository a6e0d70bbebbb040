// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// The annotation settings of a chart over its stored OfmAnnotations.
    /// </summary>
    public class AnnotationsViewModel : ViewModelBase
    {
        private readonly OfmAnnotations model;

        public AnnotationsViewModel(OfmAnnotations model)
        {
            this.model = model;
            Font = new TextBoxViewModel(model.Font);
            LineBrush = new CompoundColorViewModel(model.LineColor);
        }

        public AnnotationDisplayState DisplayState
        {
            get { return model.DisplayState.ParseEnum(AnnotationDisplayState.ShowRecommended); }
            set
            {
                model.DisplayState = value.ToString();
                OnPropertyChanged();
            }
        }

        public TextBoxViewModel Font { get; }

        public CompoundColorViewModel LineBrush { get; }

        public string TextType
        {
            get { return model.TextType; }
            set
            {
                model.TextType = value;
                OnPropertyChanged();
            }
        }

        public bool IsCommentVertical
        {
            get { return model.IsCommentVertical; }
            set
            {
                model.IsCommentVertical = value;
                OnPropertyChanged();
            }
        }

        public bool ShowAnnotationIndex
        {
            get { return model.ShowAnnotationIndex; }
            set
            {
                model.ShowAnnotationIndex = value;
                OnPropertyChanged();
            }
        }

        public bool ShowAnnotationLine
        {
            get { return model.ShowAnnotationLine; }
            set
            {
                model.ShowAnnotationLine = value;
                OnPropertyChanged();
            }
        }

        public bool ShowRangeFill
        {
            get { return model.ShowRangeFill; }
            set
            {
                model.ShowRangeFill = value;
                OnPropertyChanged();
            }
        }

        public string ColoredProperty
        {
            get { return model.ColoredProperty; }
            set
            {
                model.ColoredProperty = value;
                OnPropertyChanged();
            }
        }
    }
}
