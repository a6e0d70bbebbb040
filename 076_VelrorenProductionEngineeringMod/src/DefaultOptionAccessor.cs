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

  [Description("Facade accessor for DefaultOption")]
  [ExcludeFromCodeCoverage]
  public class DefaultOptionAccessor : Accessor<DefaultOption, IImplDefaultOption> {
    public event EventHandler<DomainObjectEventGroup> Created {
      add {
        base.Created += value;
      }
      remove {
        base.Created -= value;
      }
    }

    public event EventHandler<DomainObjectEventGroup> Deleted {
      add {
        base.Deleted += value;
      }
      remove {
        base.Deleted -= value;
      }
    }

    public event EventHandler<DomainObjectEventGroup> Changed {
      add {
        base.Changed += value;
      }
      remove {
        base.Changed -= value;
      }
    }

    private DefaultOptionAccessor([NotNull] IDomainObjectHost host)
      : base(host) {
    }

    protected override IList<Type> ImmediateSubtypes {
      get {
        return new Type[] {
        };
      }
    }

    internal static DefaultOptionAccessor CreateFacadeAccessor([NotNull] IDomainObjectHost host) {
      return new DefaultOptionAccessor(host);
    }

    public static new DefaultOptionAccessor GetFacadeAccessor([NotNull] IDomainObjectHost host) {
      return (DefaultOptionAccessor)Accessor<DefaultOption, IImplDefaultOption>.GetFacadeAccessor(host);
    }

    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
      return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    public override DefaultOption Materialize(IImplDefaultOption domainObjectImpl) {
      return new DefaultOption((IFacadeAccessor)this, (IDomainObjectImpl)domainObjectImpl);
    }

    public ICollection<DefaultOption> Query(INuDataSource dataSource, QueryCriteria criteria) {
      return base.Query(dataSource, criteria);
    }

    public ICollection<DefaultOption> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
      return base.Query(dataSource, criteria, propertyNames);
    }

    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
      return base.QueryCount(dataSource, criteria);
    }

    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : DoubleOptionBaseAccessor.QueryCriteria {
      public QueryConstraint<string> TypeName; /// The name of the type.    

      public QueryConstraint<string> UnitMeasurementName; /// 
      /// Name of the Unit of Measurement.
      ///  Valid values include: SM3, Mscf, GScf, MMscf, Mscf, SCm, lbm, kg, rb, bbl, m3, rm3, ft3, US_gallon, firm_bl, cp or mPa_s.
      /// 
      /// 
      /// Mscf=1000SCf, MMscf=1000000SCf and GSCf=1000000000SCf
      /// 
      /// US_gallon is the US Gallon = 231 in³
      /// 
      /// firm_bl stands for the barrel used in Japan. This is the notation used by WITSML standard. 
      /// 
      /// cp, centiPoise, is the traditional unit of dynamic viscosity whereas mPa_s is the SI unit.

      public QueryConstraint<double> MinValue; /// min value for the option    

      public QueryConstraint<double> MaxValue; /// max value for the option    
    }
  }
}
