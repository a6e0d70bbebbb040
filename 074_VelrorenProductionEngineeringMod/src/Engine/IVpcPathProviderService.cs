using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Engine
{
    /// <summary>
    /// Interface which defines VPC path provider methods and property.
    /// </summary>
    public interface IVpcPathProviderService : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the Default VPC DB Path.
        /// 
        /// Path may not be empty or invalid.
        /// </summary>
        string DefaultVPCDatabasePath { get; }

        /// <summary>
        /// Gets/Sets the current database path for VPC.
        /// 
        /// Path may not be empty or invalid.
        /// </summary>
        string VPCDatabasePath { get; set; }
    }
}
