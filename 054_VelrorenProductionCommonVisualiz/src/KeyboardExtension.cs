using System.Windows.Input;
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Provides shift-related keyboard services.
    /// </summary>
    public static class KeyboardExtension
    {
        /// <summary>
        /// Indicates whether the Shift key is pressed.
        /// </summary>
        /// <returns>true if the Shift key is pressed; otherwise, false.</returns>
        /// <param name="keyboard">Wraps keyboard state and events.</param>
        public static bool IsShiftKeyDown(this IKeyboardWrapper keyboard)
        {
            // Either Shift key counts, so a caller cannot tell left from right through this
            // method.
            return keyboard.IsKeyDown(Key.LeftShift) || keyboard.IsKeyDown(Key.RightShift);
        }
    }
}
