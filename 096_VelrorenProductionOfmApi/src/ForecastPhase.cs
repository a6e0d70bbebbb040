using System;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Collect data from the DCA Forecast Phase.
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.ForecastPhase)]
    [DataContract]
    public sealed class ForecastPhase : NamedWorkspaceItem
    {
        #region Internal constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        internal ForecastPhase()
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        internal ForecastPhase(WorkspaceItemId id, string name, PhaseType phaseType, Boolean userDefined)
            : base(id, name)
        {
            PhaseType = phaseType;
            UserDefined = userDefined;
        }
        #endregion

        #region Properties


        /// <summary>
        /// Type of phase :: Oil, Gas, Water
        /// </summary>
        [DataMember(Order = 0)]
        public PhaseType PhaseType { get; internal set; }
        
        /// <summary>
        /// If Forecast Phase is system defined/ user defined.
        /// </summary>
        [DataMember(Order = 1)]
        public Boolean UserDefined { get; internal set; }
        #endregion
    }
}
