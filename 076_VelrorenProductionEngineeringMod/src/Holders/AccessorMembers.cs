// Written for the build: members of two implementation accessors that the base accessor requires and
// these accessors do not declare, in the pattern of the accessors present: the model's root part
// alone, and, for the abstract model-calibration operation, objects made by its subtypes' accessors.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    partial class ModelSeabedImplAccessor
    {
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplModel>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            getSimpleTableReference(@"t0", metaModel.GetEntity("Model"));
            return new string[0];
        }
    }

    partial class ModelCalibrationOperationSeabedImplAccessor
    {
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplModelCalibrationOperation>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            getSimpleTableReference(@"t0", metaModel.GetEntity("ModelCalibrationOperation"));
            return new string[0];
        }

        protected override IImplModelCalibrationOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            foreach (var implAccessor in GetEntityImplAccessorsFor(rootPart.Type.ToString()))
            {
                if (implAccessor.IsCompatibleRootPart(rootPart))
                {
                    var impl = implAccessor.MakeNewImpl(rootPart);
                    if (impl != null)
                        return impl;
                }
            }

            return null;
        }

        protected override IImplModelCalibrationOperation MakeNewImpl(object[] initValuePairs)
        {
            throw new NotSupportedException("ModelCalibrationOperation is abstract: its objects are made by the accessors of its subtypes.");
        }

        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
    }
}
