using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Integration;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents an atomic key press interaction.
    /// </summary>
    public sealed class KeyPressInteraction : Interaction, IKeyPressInteraction
    {
        /// <summary>
        /// The strategy runs only on Commit; Start keeps no state, so committing without starting
        /// still executes it.
        /// </summary>
        readonly IKeyPressStrategy _op;
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyPressInteraction"/> class.
        /// </summary>
        /// <param name="strategy">The interaction controller.</param>
        public KeyPressInteraction(IKeyPressStrategy strategy)
        {
            _op = strategy;
        }

        /// <summary>
        /// Starts the key press interaction.
        /// </summary>
        /// <param name="key">The value of the keyboard keypress.</param>
        public void Start(Key key)
        {}

        /// <summary>
        /// Commits the key press interaction.
        /// </summary>
        public void Commit()
        {
            // Each Commit runs the strategy again; nothing here stops a second commit from
            // repeating the operation.
            _op.Execute();
        }
    }
}
