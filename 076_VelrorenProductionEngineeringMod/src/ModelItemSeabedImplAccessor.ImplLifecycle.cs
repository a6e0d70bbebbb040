using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelItemSeabedImplAccessor</b> is the implementation accessor for IImplModelItem mapped to the Seabed data store.
    /// </summary>
    public partial class ModelItemSeabedImplAccessor : ImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private IList<IAbstractEntityImplAccessor<IImplModelItem>> GetAccessors(string typeName)
        {
            IList<IAbstractEntityImplAccessor<IImplModelItem>> result = this._ImplAccessorsByRelationLocalName[typeName];


            return result;
        }

        /// <summary>
        /// Returns a ModelItem implementation from its DurableId.
        /// </summary>
        /// <param name="durableId">The DurableId of the ModelItem impl instance.</param>
        /// <returns>Returns the ModelItem implementation from its Id.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        }

        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
            out IList<string> attributeNames)
        {
            if ("DurableIdAsGuid" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "DurableIdAsGuid" };
                return true;
            }

            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "name" };
                return true;
            }

            if ("Color" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "color" };
                return true;
            }

            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "description" };
                return true;
            }

            if ("Tags" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "tags" };
                return true;
            }

            partName = string.Empty;
            attributeNames = new List<string>();
            return false;
        }

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
            IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // set up basic part info
            IEntityDefinition rootEnt = metaModel.GetEntity("SeabedModel");
            ISimpleTableReference rootTable = getSimpleTableReference("root", rootEnt) as ISimpleTableReference;

            // no part conditions
            return new string[] { };
        }

        /// <summary>
        /// Returns true if a ModelItem implementation with the specified Id exists.
        /// </summary>
        /// <param name="durableId">The DurableId of a model item impl</param>
        /// <returns>True if a valid ModelItem implementation is returned for the DurableId, false otherwise.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }



        protected override IImplModelItem MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor<IImplModelItem>> accessors = this.GetAccessors(rootPart.Type.ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplModelItem> accessor = accessors[i];
                if (!accessor.IsCompatibleRootPart(rootPart))
                {
                    continue;
                }
                IImplModelItem impl = accessor.MakeNewImpl(rootPart);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a model item impl.
        /// </summary>
        /// <param name="rootPart">Impl root</param>
        /// <returns>Returns a newly created ModelItem implementation with the specified rootPart.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }



        // Throwing an exception if this is ever used to make an impl helps catch accidental use
        protected override IImplModelItem MakeNewImpl(object[] initValuePairs)
        {
            throw new NotSupportedException(Resources.Text.SeabedImplAccessorDoesNotSupportMakeNewImplWithInitValuePairs);
        }

        /// <summary>
        /// Creates and returns a new model item impl.
        /// </summary>
        /// <param name="rootPart">Impl root</param>
        /// <returns>Returns a newly created ModelItem implementation with the specified rootPart.</returns>
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            IList<IAbstractEntityImplAccessor<IImplModelItem>> accessors = this.GetAccessors(rootPart.Type.ToString());
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplModelItem> accessor = accessors[i];
                if (!accessor.IsCompatibleRootPart(rootPart))
                {
                    continue;
                }
                IDomainObjectImpl impl = accessor.CreateImpl(rootPart);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }


        /// <summary>
        /// Deletes a model item impl.
        /// </summary>
        /// <param name="impl">impl to delete</param>
        public override bool DeleteImpl(IImplModelItem impl)
        {
            return impl.IsGood && ((ModelItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Returns a ModelItem implementation from its DurableId
        /// </summary>
        /// <param name="DurableId">The DurableId of the ModelItem impl instance</param>
        /// <returns>Returns the ModelItem implementation from its Id</returns>
        public override IImplModelItem GetImpl(DurableId DurableId)
        {
            IList<IAbstractEntityImplAccessor<IImplModelItem>> accessors = this.GetAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplModelItem> accessor = accessors[i];
                IImplModelItem impl = accessor.GetImpl(DurableId);
                if (impl != null)
                {
                    return impl;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if a ModelItem implementation with the specified Id exists.
        /// </summary>
        /// <param name="DurableId">The DurableId of a ModelItem impl</param>
        /// <returns>True if a valid ModelItem implementation is returned for the DurableId, false otherwise</returns>
        public override bool HasImpl(DurableId DurableId)
        {
            IList<IAbstractEntityImplAccessor<IImplModelItem>> accessors = this.GetAccessors(ObjectId.TypeNameOf(DurableId));
            for (int i = 0; i < accessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplModelItem> accessor = accessors[i];
                if (accessor.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
