// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Extensions;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// An entity with its colour: the colour the workspace holds for it at first (gray without a
    /// workspace), then the one chosen.
    /// </summary>
    public class EntityViewModel : ViewModelBase
    {
        private Color entityBrush;

        public EntityViewModel(Entity model)
        {
            Model = model;
            var workspace = OfmServices.WorkspaceFacade;
            entityBrush = workspace == null ? Colors.Gray : workspace.EntityColor(model).ToColor();
        }

        public Entity Model { get; }

        /// <summary>
        /// The entity's name as the workspace shows it.
        /// </summary>
        public string Name => OfmServices.WorkspaceFacade?.GetEntityDisplayName(Model) ?? Model?.Name;

        public Color EntityBrush
        {
            get { return entityBrush; }
            set { Set(ref entityBrush, value); }
        }

        /// <summary>
        /// The chosen colour as the workspace stores it.
        /// </summary>
        public RgbaColor OfmRgb => EntityBrush.ToRgbaColor();
    }
}
