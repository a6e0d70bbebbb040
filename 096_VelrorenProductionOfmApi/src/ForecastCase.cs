using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Collect data from the DCA Forecast case.
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.ForecastCase)]
    [DataContract]
    public sealed class ForecastCase : NamedWorkspaceItem
    {
        #region Internal constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        internal ForecastCase()
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        internal ForecastCase(WorkspaceItemId id, string name, string initials, string comments) :
            base(id, name)
        {
            Initials = initials;
            Comments = comments;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the initials the Forecast Case
        /// </summary>
        [DataMember(Order = 0)]
        public string Initials { get; internal set; }

        /// <summary>
        /// Gets the comments about the forecast case
        /// </summary>
        [DataMember(Order = 1)]
        public string Comments { get; internal set; }
        #endregion
    }
}
