/*
 * A drawable scene node that creates further view objects, can be removed, and can be moved in OIV
 * coordinates, rotated, flipped and parented. Its scene parts are typed only as object, so their
 * real type is left to the implementation. Its state includes a position, a canvas style, and cut
 * and removed flags.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IViewObject
    {

        IViewObject Create();
        void Remove();

        void MoveTo(Coordinates3D<OivCT> position);

        void RotateTo(double angle);

        void SetFlipStatus(bool flipped);

        // bad design: component consumers will inevitably cast this to other interfaces. This is a smell of an impedance mismatch
        object GetSoSeparator();

        object ScreenScalar { get; }

        object DynamicScreenScalar { get; }

        object ClusterCircle { get; }

        object FlowDirection { get; }

        /// <summary>
        /// Translation, LabelTranslation, Rotation and Material can only be set, not read back.
        /// </summary>
        object Translation { set; }

        object LabelTranslation { set; }

        object Rotation { set; }

        object Material { set; }

        bool IsCut { get; set; }

        bool IsRemoved { get; }

        Coordinates3D<OivCT> Position { get; }
        CanvasStyle CanvasStyle { get; }

        void SetParent(IViewObject parent);
    }
}
