using System.Windows;
using System.Windows.Automation.Peers;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Provides desired automation information to UI Automation clients
    /// that drive the Wellbore control.
    /// </summary>
    public class WellboreAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WellboreAutomationPeer"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public WellboreAutomationPeer(Wellbore owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets the name core.
        /// </summary>
        /// <returns></returns>
        protected override string GetNameCore()
        {
            // Falls back to the base name when the owner is not a Wellbore.
            var owner = Owner as Wellbore;
            if (null != owner)
            {
                return owner.Name;
            }
            else
            {
                return base.GetNameCore();
            }
        }

        /// <summary>
        /// Gets the name of the class core.
        /// </summary>
        /// <returns></returns>
        protected override string GetClassNameCore()
        {
            return Owner.GetType().Name;
        }

        /// <summary>
        /// Gets the automation control type core.
        /// </summary>
        /// <returns></returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// Gets the automation id core.
        /// </summary>
        /// <returns></returns>
        protected override string GetAutomationIdCore()
        {
            // The automation id carries the depth unit's conversion factor and symbol. Automated
            // tests can then turn on-screen depths back into values.
            var owner = Owner as Wellbore;
            if (null != owner)
            {
                var unit = owner.DisplayUnits.Depth;
                return string.Format("DepthConversionFactor: {0}; DepthSymbol: {1}", unit.ConversionFactor, unit.Symbol);
            }

            return string.Empty;
        }
    }
}
