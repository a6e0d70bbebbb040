using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// Represents a sequence of Reference Set Modification sessions
    /// </summary>
    public abstract class BatchSequence : IDisposable
    {
        /// <summary>
        /// A map of effective values.  When evaluating a value for a particular node/property combination
        /// we traverse this nested dictionary.  The first key is the identifier of the node we're setting the
        /// value for.  Most node/property combinations will have an entry here.  The nested dictionary's first key is the
        /// property UID.  The nested dictionary's value is the requested effective value.
        /// </summary>
        /// <remarks>
        /// This data structure is used with the assumption that we are not going to call the abstraction from multiple threads, 
        /// in particular we're not going to snapshot one thread and then try and use it (and potentially modify it) on another.
        /// </remarks>
        protected readonly Dictionary<Uri, Dictionary<Uri, EffectiveValue>> effectiveValues = new Dictionary<Uri, Dictionary<Uri, EffectiveValue>>(new UriWithFragmentComparer());

        /// <summary>
        /// Executes all reference set modifications queued
        /// </summary>
        /// <param name="status"></param>
        public abstract void Execute(IStatus status);

        /// <summary>
        /// Captures the reference sets
        /// </summary>
        /// <returns></returns>
        public abstract IBatchData Capture();

        /// <summary>
        /// Indicates whether possible value check has be done for the specified attribute
        /// </summary>
        public bool IgnorePossibleValuesCheck { get; set; }

        /// <summary>
        /// Disposes the object
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Adds or replaces the effective value of the particular node property in this session.
        /// </summary>
        /// <param name="nodeIdentity"></param>
        /// <param name="propertyUid"></param>
        /// <param name="value"></param>
        /// <param name="updateAction"></param>
        internal void AddOrReplace(Uri nodeIdentity, Uri propertyUid, DiscriminatedValue value, Action<DiscriminatedValue> updateAction)
        {
            // first, see if there's an entry for this node
            if (!effectiveValues.ContainsKey(nodeIdentity))
            {
                // node doesn't exist, so make
                effectiveValues.Add(nodeIdentity, new Dictionary<Uri, EffectiveValue>(new UriWithFragmentComparer()));
            }
            // Now, assign the effective value.
            effectiveValues[nodeIdentity][propertyUid] = new EffectiveValue(value, updateAction);
        }
        /// <summary>
        /// Gets the effective value if any are pending in session, else returns the system value
        /// </summary>
        /// <param name="nodeIdentity"></param>
        /// <param name="propertyUid"></param>
        /// <param name="systemValue"></param>
        /// <returns></returns>
        internal DiscriminatedValue GetValue(Uri nodeIdentity, Uri propertyUid, DiscriminatedValue systemValue)
        {
            // Pending session values win over the system value. A node entry without this property
            // still falls back to the system value.
            if (effectiveValues.ContainsKey(nodeIdentity) && effectiveValues[nodeIdentity].ContainsKey(propertyUid))
            {
                // Only the stored value is returned. The update action kept with it is not run
                // here.
                return effectiveValues[nodeIdentity][propertyUid].Value;
            }

            return systemValue;
        }
    }
}
