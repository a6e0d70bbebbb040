/*
 * Two-call contract for visuals that can be selected and deselected.
 */
namespace Velroren.Production.Common.Visualization.Model
{
    public interface ISelectableVisual
    {
        #region Public Methods

        void Select();

        void Deselect();

        #endregion
    }
}
