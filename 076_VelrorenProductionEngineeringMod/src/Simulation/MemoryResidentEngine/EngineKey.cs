using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// What the engine instances of an ESP design were set up with: the hash of the engine input
    /// generated for the operation and the working directory of the engine settings. When the key
    /// of the operation changes, its idle engine instances no longer fit and are recreated.
    /// </summary>
    internal sealed class EngineKey : IEquatable<EngineKey>
    {
        private readonly HashedValue _input;
        private readonly string _workingDirectory;

        public EngineKey(HashedValue input, string workingDirectory)
        {
            _input = input;
            _workingDirectory = workingDirectory;
        }

        public bool Equals(EngineKey other)
        {
            if (other == null)
            {
                return false;
            }
            bool sameInput = _input is IEquatable<HashedValue> equatable ? equatable.Equals(other._input) : Equals(_input, other._input);
            return sameInput && string.Equals(_workingDirectory, other._workingDirectory, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EngineKey);
        }

        public override int GetHashCode()
        {
            return (_input == null ? 0 : _input.GetHashCode()) ^ (_workingDirectory ?? string.Empty).ToUpperInvariant().GetHashCode();
        }
    }

    /// <summary>
    /// Builds the engine key of an ESP design operation from the engine input generated for it.
    /// </summary>
    internal static class EngineKeyFactory
    {
        public static EngineKey Create(ESPDesignOperation operation, EngineSettings engineSettings)
        {
            var input = ESPDesignInputGenerator.GenerateEngineInput(operation, engineSettings);
            return new EngineKey(new HashedString(input.InputLines ?? string.Empty), engineSettings?.WorkingDirectory);
        }
    }
}
