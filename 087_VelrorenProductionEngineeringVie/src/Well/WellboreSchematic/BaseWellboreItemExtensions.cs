/*
 * Gives every BaseWellboreItem access to one shared XamlShapeLoader, built once in the static
 * constructor. One method looks up the shape from the item's own stencil name, shape name and
 * view; the other takes these as arguments.
 */
using System.Windows;
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public static class BaseWellboreItemExtensions
    {
        private static readonly XamlShapeLoader ShapeLoader;

        static BaseWellboreItemExtensions()
        {
            ShapeLoader = new XamlShapeLoader();
        }

        public static Shape GetShapeFromStencilNameAndShapeName(this BaseWellboreItem item)
        {
            return ShapeLoader.GetShape(item.StencilName, item.ShapeName, item.View);
        }

        /// <summary>
        /// The item itself is not used; it only lets the call be written as an extension method.
        /// </summary>
        public static Shape GetShape(this BaseWellboreItem item, string stencilName, string shapeName,
            WellboreItemView view)
        {
            return ShapeLoader.GetShape(stencilName, shapeName, view);
        }
    }
}
