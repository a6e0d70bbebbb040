/*
 * Declares read-only property descriptors for user equipment on top of IWebApiType. Callers get
 * each IWebApiProperty from an implementing class, not as a stored value.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiUserEquipment : IWebApiType
    {
        #region Public Properties

        /// <summary>
        /// Gets the type of the UserEquipment
        /// </summary>
        /// <value>
        ///The type of the UserEquipment
        /// </value>
        IWebApiProperty UserEquipmentType { get; }
        IWebApiProperty UserEquipmentSource { get; }
        IWebApiProperty UserEquipmentEntryPoint { get; }
        /// <summary>
        /// These three Associated...Fluid members also appear, with the same names and order, on
        /// IWebApiWellHead.
        /// </summary>
        IWebApiProperty AssociatedBlackOilFluid { get; }
        IWebApiProperty AssociatedCompositionalFluid { get; }
        IWebApiProperty AssociatedMFLFluid { get; }

        /// <summary>
        /// Name through Network match the common tail of IWebApiTwoPhaseSeparator and
        /// IWebApiWellHead. Each interface declares its own copy, because all of them extend only
        /// IWebApiType.
        /// </summary>
        IWebApiProperty Name { get; }

        IWebApiProperty IsActive { get; }

        IWebApiProperty WellString { get; }

        IWebApiProperty Location { get; }

        IWebApiProperty Network { get; }

        #endregion Public Properties
    }
}
