// Written for the build: the accessors' factory of their query processor, missing in these accessors;
// each makes the accessor's own QueryProcessor, as the accessors present do.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    partial class BaseCatalogPumpDataSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class BaseVariableSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class BlackOilCalibrationSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class BoosterParameterBagSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class CompletionModelSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class DataItemSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class DeviationSurveySeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class DoubleOptionBaseSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class EquipmentLocationSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class EquipmentSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class FileBasedFluidSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class FluidLinkSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class FluidSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class GeographicSurveySeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class GeothermalSurveySeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class MeasurementPointSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class ModelCalibrationOperationSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class ModelItemSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class ModelPropertySeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class NamedItemSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class OperationSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class OptionSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class PipeBaseSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class PumpSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class SingleBranchOperationSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }

    partial class UnstructureDataItemSeabedImplAccessor
    {
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
    }
}

// Two query processors name the query factory of their base (AbstractQueryProcessor.StarfishQueryFactory,
// a property) through an alias, which C# cannot give a property: these are the names they read.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    partial class DistributedCompletionModelSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private static IStructuredQueryFactory format => StarfishQueryFactory;
        }
    }

    partial class WellHeadSeabedImplAccessor
    {
        partial class QueryProcessor
        {
            private static IStructuredQueryFactory ModelQueryFactory => StarfishQueryFactory;
        }
    }
}
