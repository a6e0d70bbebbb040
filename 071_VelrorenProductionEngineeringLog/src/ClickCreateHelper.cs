using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// The item being inserted by clicking: which diagram element it becomes, and the image shown
    /// under the mouse until the click. It travels in a data object with the item's factory.
    /// </summary>
    [Serializable]
    public class ExternalClickedElement
    {
        private static readonly Dictionary<Type, ImageKey> Images = new Dictionary<Type, ImageKey>
        {
            [typeof(CompressorNode)] = ImageKey.Compressor,
            [typeof(ChokeNode)] = ImageKey.Choke,
            [typeof(ExpanderNode)] = ImageKey.Expander,
            [typeof(GenericEquipmentNode)] = ImageKey.Equipment,
            [typeof(UserEquipmentNode)] = ImageKey.UserSurfaceEquipment,
            [typeof(HeatExchangerNode)] = ImageKey.HeatExchanger,
            [typeof(InjectionPointNode)] = ImageKey.Injector,
            [typeof(JunctionNode)] = ImageKey.Junction,
            [typeof(MultiphaseBoosterNode)] = ImageKey.MultiphaseBooster,
            [typeof(MultiplierAdderNode)] = ImageKey.MultiplierAdder,
            [typeof(NodalPointCallout)] = ImageKey.NodalAnalysisPoint,
            [typeof(GenericPumpNode)] = ImageKey.Pump,
            [typeof(CheckValveNode)] = ImageKey.CheckValve,
            [typeof(SpotReportNode)] = ImageKey.SpotReport,
            [typeof(SinkNode)] = ImageKey.Sink,
            [typeof(SourceNode)] = ImageKey.Source,
            [typeof(ThreePhaseSeparatorNode)] = ImageKey.ThreePhaseSeparator,
            [typeof(TwoPhaseSeparatorNode)] = ImageKey.TwoPhaseSeparator,
            [typeof(WellNode)] = ImageKey.Well,
            [typeof(EngineKeywordsNode)] = ImageKey.EngineKeywordsSurface,
        };

        private ExternalClickedElement(Type elementType)
        {
            ElementType = elementType;
        }

        /// <summary>The diagram element type (a node type, or the nodal point callout).</summary>
        public Type ElementType { get; }

        public static ExternalClickedElement BuildElement<T>() => new ExternalClickedElement(typeof(T));

        /// <summary>The element a data object carries, or null.</summary>
        public static ExternalClickedElement ExtractFromDataObject(System.Windows.IDataObject dataObject)
        {
            return dataObject?.GetData(typeof(ExternalClickedElement)) as ExternalClickedElement;
        }

        /// <summary>A new image of the element, as shown under the mouse.</summary>
        public GoImage GetImage()
        {
            var key = Images.TryGetValue(ElementType, out var imageKey) ? imageKey : ImageKey.Equipment;
            return new GoImage { Image = key.ToBitmap(ImageSizes.Large), Selectable = false };
        }
    }

    /// <summary>Handles the click that places an item being inserted.</summary>
    internal class ClickCreateHelper
    {
        private readonly Canvas _canvas;

        public ClickCreateHelper(Canvas canvas)
        {
            _canvas = canvas;
        }

        /// <summary>
        /// A left click places the item: the selection is cleared, so that the new item is selected
        /// alone once it is drawn.
        /// </summary>
        public void HandleClick(MouseEventArgs e, System.Windows.IDataObject insertItem)
        {
            if (e.Button == MouseButtons.Left && ExternalClickedElement.ExtractFromDataObject(insertItem) != null)
                _canvas.Selection.Clear();
        }
    }
}
