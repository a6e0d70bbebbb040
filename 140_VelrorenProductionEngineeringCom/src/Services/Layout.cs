namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// A docking layout of the shell: its name and the serialized dock site it starts from
    /// (none for the user's own arrangement).
    /// </summary>
    public class Layout
    {
        public Layout(string name, string defaultInitialization)
        {
            Name = name;
            DefaultInitialization = defaultInitialization;
        }

        /// <summary>The arrangement the user made by moving docked windows.</summary>
        public static Layout Custom { get; } = new Layout(nameof(Custom), null);

        public string Name { get; }

        /// <summary>The dock site's serialized layout this layout restores.</summary>
        public string DefaultInitialization { get; }

        public override string ToString() => Name;
    }
}
