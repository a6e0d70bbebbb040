// Written for this build: the first commit uses this view model of a shape on the map but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// A shape drawn on the map (an area, a contour band, a well path): its title, the value range
    /// it stands for and its fill, border and font, kept in a ShapeModel.
    /// </summary>
    public class ShapeViewModel : OfmViewModelBase
    {
        public ShapeViewModel()
            : this(new ShapeModel())
        {
        }

        public ShapeViewModel(ShapeModel model)
        {
            Model = model;
            ShapeColor = new CompoundColorViewModel(model.ShapeColor);
            BorderColor = new CompoundColorViewModel(model.BorderColor);
            BorderType = new CompoundValueViewModel<string>(model.BorderType);
            BorderThickness = new CompoundValueViewModel<int>(model.BorderThickness);
            Value = double.MinValue;
            MaxValue = double.MaxValue;
        }

        public ShapeModel Model { get; }

        public string Id
        {
            get => Model.Id;
            set => Model.Id = value;
        }

        public string Title
        {
            get => Model.Title;
            set
            {
                Model.Title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>The title the shape was made with (the entity or category name).</summary>
        public string OriginalTitle { get; set; }

        /// <summary>The value the shape stands for (the lower bound of a band), or double.MinValue.</summary>
        public double Value { get; set; }

        /// <summary>The upper bound of a band, or double.MaxValue.</summary>
        public double MaxValue { get; set; }

        /// <summary>The variable whose values the shape shows.</summary>
        public ContainerVariableViewModel ContainerVariable { get; set; }

        public bool IsDefaultStyle
        {
            get => Model.IsDefaultStyle;
            set
            {
                Model.IsDefaultStyle = value;
                OnPropertyChanged(nameof(IsDefaultStyle));
            }
        }

        public CompoundColorViewModel ShapeColor { get; }

        public CompoundColorViewModel BorderColor { get; }

        public CompoundValueViewModel<string> BorderType { get; }

        public CompoundValueViewModel<int> BorderThickness { get; }

        public OfmFont Font => Model.Font;
    }
}
