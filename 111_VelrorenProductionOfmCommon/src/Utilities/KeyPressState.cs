// Written for this build: the first commit's decline curve analysis asks this class of the Ofm
// common utilities which modifier keys are held, but no part holds it.
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>The modifier keys held now.</summary>
    public static class KeyPressState
    {
        public static bool IsShiftKey()
        {
            return (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
        }

        public static bool IsCtrlKey()
        {
            return (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
        }
    }
}
