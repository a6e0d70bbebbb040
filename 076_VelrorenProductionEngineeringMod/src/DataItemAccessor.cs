namespace Velroren.Production.Engineering.Model.StandardDomain {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using JetBrains.Annotations;

  [Description("Facade accessor for DataItem")]
  [ExcludeFromCodeCoverage]
  public class DataItemAccessor : Accessor<DataItem, IImplDataItem> {
    private DataItemAccessor([NotNull] IDomainObjectHost host)
      : base(host) {
    }

    protected override IList<Type> ImmediateSubtypes {
      get {
        return new Type[] {
          typeof(TabularDataItem),
          typeof(UnstructureDataItem),
        };
      }
    }

    internal static DataItemAccessor CreateFacadeAccessor([NotNull] IDomainObjectHost host) {
      return new DataItemAccessor(host);
    }

    public static new DataItemAccessor GetFacadeAccessor([NotNull] IDomainObjectHost host) {
      return (DataItemAccessor)Accessor<DataItem, IImplDataItem>.GetFacadeAccessor(host);
    }

    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
      return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    public override DataItem Materialize(IImplDataItem domainObjectImpl) {
      if (domainObjectImpl.IsGood) {
        throw new InvalidOperationException("Cannot materialize an abstract DataItem.");
      }
      return new NullDataItem(this, domainObjectImpl);
    }

    public ICollection<DataItem> Query(INuDataSource dataSource, QueryCriteria criteria) {
      return base.Query(dataSource, criteria);
    }

    public ICollection<DataItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
      return base.Query(dataSource, criteria, propertyNames);
    }

    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
      return base.QueryCount(dataSource, criteria);
    }

    private class NullDataItem : DataItem {
      [ExcludeFromCodeCoverage]
      public NullDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
        : base(accessor, domainObjectImpl) {
      }
    }

    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : AbstractQueryCriteria {
      public QueryConstraint<int> Id; /// Key for DataItem entity.    

      public QueryConstraint<string> InsertUser; /// User that inserted DataItem in the system.    

      public QueryConstraint<DateTime> InsertDate; /// Date in which DataItem was inserted in the system.    

      public QueryConstraint<string> UpdateUser; /// User that updated DataItem in the system.    

      public QueryConstraint<DateTime> UpdateDate; /// Date in which DataItem was updated in the system.    

      public QueryConstraint<string> Name; /// The name of the Data ItemThis is the main retrieval path.  The data item may be retrieved using its unit,     shot, stage, well run and name.    

      public QueryConstraint<int> Index; /// The index of the Data Item.    /// 
      /// This is required to support remote references.
      /// 
      /// The well run may reference it's parent unit or shot or stage. If these lower level
      /// units are shared by multiple well runs they will be represented by distinct fracpro
      /// objects resulting in a distinct id.  This will cause a "client side" integrity 
      /// violation in fracpro.  To work around this the lower level unit will be reference
      /// by this ordinal and identified by its parent.    

      public QueryConstraint<string> Description; /// Description of the data item.    

      public QueryConstraint<string> ItemType; /// The Type of data item.    /// <remarks>
      ///         The existing values are:
      ///         <list type="bullet">
      ///             <item>CHANNEL</item>
      ///             <item>QC_CHANNEL</item>
      ///             <item>WELL_ANALYSIS</item>
      ///             <item>COMPUTED_CHANNEL</item>
      ///             <item>COMPUTED_SHOT</item>
      ///             <item>COMPUTED_STAGE</item>
      ///             <item>COMPUTED_WELL</item>
      ///             <item>FRAC_DYN</item>
      ///             <item>DECONVOLUTION</item>
      ///             <item>NOISE_DETECTION</item>
      ///             <item>FLAG</item>
      ///         </list>
      ///         The item type will influence the type of the data item itself.  Well analysis
      ///         results are written back into the data item withe the ItemType prefix. For example,
      ///         well analysis results are written into a data item that has an ItemType of
      ///         WELL_ANALYSIS.
      ///     </remarks>    

      public QueryConstraint<Result> Result; /// The result from processing a data item.    
    }
  }
}
