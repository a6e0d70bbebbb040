namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents the status of a branch equipment.
    /// </summary>
    public interface IBranchEquipment {
        /// <summary>
        /// Gets the link of the equipment.
        /// </summary>
        IStrictOption<IWebApiLink> Link { get; }

        /// <summary>
        /// Gets the name of the equipment.
        /// </summary>
        IStrictOption<string> Name { get; }

        /// <summary>
        /// Gets the index of the equipment.
        /// </summary>
        IStrictOption<int> Index { get; }
    }
}
