/*
 * Supplies wellbore schematic items through one factory subclass per item kind, each overriding
 * CreateWellboreItem to build a view or to get one from StingrayWellboreAdapter. Callers can hold
 * a WellboreItemFactory and call CreateWellboreItem without knowing which concrete item comes
 * back. The base class yields null. Casing and the tubing-style factories set a default length and
 * diameters on the new item. The user equipment factory carries the entry point and type given at
 * construction into each item it makes, and no other factory keeps state between calls.
 */
using Velroren.Ocean.UI.WellboreSchematic;

using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Well.WellboreSchematic;

namespace Velroren.Production.Engineering.Views.Well
{
    public class WellboreItemFactory
    {
        public virtual BaseWellboreItem CreateWellboreItem()
        {
            // Returns null, so a plain WellboreItemFactory yields no item and callers must check
            // the result before using it.
            return null;
        }
    }

    public class CasingItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Default casing size: ID 0.3 sits below OD 0.32, which leaves a wall of (0.32 - 0.3)
            // / 2 = 0.01 on each side; keep ID below OD if these change.
            var ssv_item = new CasingWellboreItemView() { Length = 1000, ID = 0.3, OD = 0.32 };
            return ssv_item;
        }
    }

    public class ChokeItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new ChokeWellboreItemView();
        }
    }

    public class FCVItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new FCVWellboreItemView(true);
        }
    }

    public class GaugeItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Built by the adapter with a null first argument rather than constructed here, so any
            // setup the adapter applies is shared with its other callers.
            return StingrayWellboreAdapter.NewGauge(null, true);
        }
    }

    public class NodalPointItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Made the same way as the gauge, through the adapter with a null first argument.
            return StingrayWellboreAdapter.NewNodal(null, true);
        }
    }

    public class PackerItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new PackerWellboreItemView();
        }
    }

    public class PerforationItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // This factory passes false to the adapter, where the gauge and nodal factories pass
            // true.
            return StingrayWellboreAdapter.NewPerforationSymbol(false);
        }
    }

    public class SeparatorItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new DownholeSeparator(ColorCode.Default, true);
        }
    }

    public class SlidingSleeveItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new SlidingSleeveItemView(ColorCode.Default);
        }
    }

    public class SSSVItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new SSSVWellboreItemView();
        }
    }

    public class TubingItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Default tubing size: ID 0.03175 under OD 0.04445 gives a wall of (0.04445 - 0.03175)
            // / 2 = 0.00635 per side.
            var tbg_item = new TubingWellboreItemView() { Length = 1000, ID = 0.03175, OD = 0.04445 };
            return tbg_item;
        }
    }
    public class DualStringItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // The dual string, concentric and tail pipe factories repeat the tubing defaults, so
            // each copy must be edited on its own to keep them in step.
            var tbg_item = new DualStringWellboreItemView(true, null) { Length = 1000, ID = 0.03175, OD = 0.04445 };
            return tbg_item;
        }
    }
    public class ConcentricTubingItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Same length and diameters as plain tubing, passed with true and null like the dual
            // string item.
            var tbg_item = new ConcentricTubingWellboreItemView(true, null) { Length = 1000, ID = 0.03175, OD = 0.04445 };
            return tbg_item;
        }
    }
    public class TailPipeItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            // Same defaults again, so a size change for tubing-style items touches four factories.
            var tbg_item = new TailTubingWellboreItemView(true, null) { Length = 1000, ID = 0.03175, OD = 0.04445 };
            return tbg_item;
        }
    }
    public class TubingPlugItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            var tbg_item = new TubingPlugWellboreItemView();
            return tbg_item;
        }
    }
    public class GasLiftInjectionItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new GasLiftInjectionWellboreItemView();
        }
    }

    public class InjectorItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new InjectorWellboreItemView();
        }
    }

    public class ESPItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new ESPWellboreItemView();
        }
    }

    public class PCPItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new PCPWellboreItemView();
        }
    }

    public class RodPumpItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new RodPumpWellboreItemView();
        }
    }

    public class EngineKeywordsItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new EngineKeywordsWellboreItemView();
        }
    }

    public class SpotReportItemFactory : WellboreItemFactory
    {
        public override BaseWellboreItem CreateWellboreItem()
        {
            return new SpotReportWellboreItemView();
        }
    }

    public class UserEquipmentItemFactory : WellboreItemFactory
    {
        /// <summary>
        /// Both fields are set once and never reassigned, so one factory instance produces items
        /// for a single entry point and type.
        /// </summary>
        private readonly UserEquipmentEntryPoint _userEquipmentEntryPoint;
        private readonly UserEquipmentType _userEquipmentType;

        /// <summary>
        /// Holds the pair given here for every later call to CreateWellboreItem.
        /// </summary>
        public UserEquipmentItemFactory(UserEquipmentEntryPoint userEquipmentEntryPoint, UserEquipmentType userEquipmentType)
        {
            _userEquipmentEntryPoint = userEquipmentEntryPoint;
            _userEquipmentType = userEquipmentType;
        }

        public override BaseWellboreItem CreateWellboreItem()
        {
            // Each call builds a new view from the same stored entry point and type, so two calls
            // give separate items describing the same equipment.
            return new UserEquipmentWellboreItemView(_userEquipmentEntryPoint, _userEquipmentType, true);
        }
    }
}
