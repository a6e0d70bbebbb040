/*
 * Holds one property value of one node and lets it be read or written either directly or through a
 * BatchSequence. Set leaves the local value unchanged: it registers the value in the batch under
 * the node identity and property uid and hands over Update as a callback. Get(batch) looks up the
 * same keys and passes the local value along.
 */
using System;
using System.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    [DebuggerDisplay("{propertyUid}")]
    internal class WebApiValueAccessorImpl : WebApiValueAccessor
    {
        public WebApiValueAccessorImpl(Uri nodeIdentity, Uri propertyUID, DiscriminatedValue propertyValue)
        {
            this.nodeIdentity = nodeIdentity;
            this.propertyUid = propertyUID;
            this.propertyValue = propertyValue;
        }

        public override void Update(DiscriminatedValue value)
        {
            propertyValue = value;
        }

        public override DiscriminatedValue Get()
        {
            return propertyValue;
        }

        public override void Set(BatchSequence batchSequence, DiscriminatedValue value)
        {
            batchSequence.AddOrReplace(nodeIdentity, propertyUid, value, Update);
        }

        public override DiscriminatedValue Get(BatchSequence batch)
        {
            return batch.GetValue(nodeIdentity, propertyUid, propertyValue);
        }

        private Uri nodeIdentity;
        private readonly Uri propertyUid;
        private DiscriminatedValue propertyValue;
    }
}
