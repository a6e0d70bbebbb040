using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents the keyboard.
    /// </summary>
    public class KeyboardWrapper : IKeyboardWrapper
    {
        /// <summary>
        /// Returns a value indicating whether a specified key was pressed.
        /// </summary>
        /// <returns>true if the key was pressed; otherwise, false.</returns>
        /// <param name="key">The key to test.</param>
        [ExcludeFromCodeCoverage]
        public bool IsKeyDown(Key key)
        {
            // Reads the WPF keyboard state as the input system last recorded it, which is why the
            // type is excluded from coverage.
            return Keyboard.IsKeyDown(key);
        }
    }
}
