namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a key press strategy.
    /// </summary>
    public sealed class KeyPressStrategyWrapper : IKeyPressStrategy
    {
        /// <summary>
        /// Not readonly, but assigned only in the constructor.
        /// </summary>
        KeyPressStrategy _op;
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyPressStrategyWrapper"/> class.
        /// </summary>
        /// <param name="op">The delegate type that represents a key press operation.</param>
        public KeyPressStrategyWrapper(KeyPressStrategy op)
        {
            _op = op;
        }

        /// <summary>
        /// Executes the strategy.
        /// </summary>
        public void Execute()
        {
            // Invokes the delegate directly, so it fails if a null delegate was passed in.
            _op();
        }
    }
}
