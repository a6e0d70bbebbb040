using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// <para>This class represents a deviation survey.</para>
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.Deviation)]
    [DataContract]
    public sealed class Deviation : NamedWorkspaceItem, IEntitySource
    {
        #region Private fields
        private Entity _entity;
        /// <summary>
        /// Only this list is a data member; the cached entity and the lat/long flag are not
        /// serialized.
        /// </summary>
        [DataMember(Order = 0)]
        private IList<DeviationEntry> _deviationEntries;
        #endregion

        /// <summary>
        /// Whether or not the deviation is stored in delta latitude and longitude, or x and y (Cartesian).
        /// </summary>
        public bool DeviationInDeltaLatLong { get; internal set; }

        #region Internal constructors
        /// <summary>
        /// internal parameter less constructor for deviation
        /// </summary>
        internal Deviation()
        {
        }

        internal Deviation(WorkspaceItemId id, string name, uint internalIndex) :
            base(id, name, internalIndex)
        {
            // Only this constructor creates the list. After the parameterless one, Entries is null
            // and AddDeviationEntry does nothing.
            _deviationEntries = new List<DeviationEntry>();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Function to obtain the object source
        /// </summary>
        /// <returns>Entity</returns>
        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            // Reuses the cached entity unless it is missing or filtered, the same rule
            // FilterArchive follows.
            if (_entity == null || _entity.IsFiltered)
            {
                var id = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(id, Name, this);
            }
            return _entity;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the survey entries for the deviation survey
        /// </summary>
        public IEnumerable<DeviationEntry> Entries
        {
            get { return _deviationEntries; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Entries keep the order in which they were added. Nothing is done when the list was never
        /// created.
        /// </summary>
        internal void AddDeviationEntry(double md, double tvd, double xdelt, double ydelt)
        {
            if (_deviationEntries != null)
            {
                _deviationEntries.Add(new DeviationEntry(md, tvd, xdelt, ydelt));
            }
        }

        #endregion
    }

    /// <summary>
    /// Deviation Entry class
    /// </summary>
    [DataContract]
    public class DeviationEntry
    {
        #region Internal constructors
        /// <summary>
        /// internal parameter less constructor for deviation survey entry
        /// </summary>
        internal DeviationEntry()
        {
        }

        internal DeviationEntry(double md, double tvd, double xdelt, double ydelt)
        {
            this.Md = md;
            this.Tvd = tvd;
            this.Xdelt = xdelt;
            this.Ydelt = ydelt;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the deviation survey entry's measured depth.
        /// </summary>
        [DataMember(Order = 0)]
        public double Md { get; internal set; }

        /// <summary>
        /// Gets the deviation survey entry's true vertical depth.
        /// </summary>
        [DataMember(Order = 1)]
        public double Tvd { get; internal set; }

        /// <summary>
        /// Gets the deviation survey entry's delta East value.
        /// </summary>
        [DataMember(Order = 2)]
        public double Xdelt { get; internal set; }

        /// <summary>
        /// Gets the deviation survey entry's delta North value.
        /// </summary>
        [DataMember(Order = 3)]
        public double Ydelt { get; internal set; }

        #endregion
    }
}
