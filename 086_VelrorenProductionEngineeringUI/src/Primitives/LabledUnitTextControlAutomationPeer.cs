using System.Windows.Automation.Peers;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>UI automation of the labelled unit text box: an edit control named by its label.</summary>
    public class LabledUnitTextControlAutomationPeer : UserControlAutomationPeer
    {
        public LabledUnitTextControlAutomationPeer(LabledUnitTextControl owner) : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Edit;

        protected override string GetClassNameCore() => nameof(LabledUnitTextControl);
    }
}
