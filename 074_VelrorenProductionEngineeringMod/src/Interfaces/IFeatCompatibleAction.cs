using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Interfaces
{
    /// <summary>
    /// A FEAT 3.1 compatible action. 
    /// </summary>
    public interface IFeatCompatibleAction
    {
        /// <summary>
        /// Execute action for a particular version
        /// </summary>
        /// <param name="version">Version in numeric form</param>
        /// <param name="compatibilityCommandProvider">IDbCommand provider to be use by the action</param>
        void Execute(Version version, IFeatCompatibleCommandProvider compatibilityCommandProvider);
    }
}
