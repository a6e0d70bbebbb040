using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	///<summary>
	///Facade accessor for PipeBase
	///</summary>
	[Description("Facade accessor for PipeBase")]
	[ExcludeFromCodeCoverage()]
	public partial class PipeBaseAccessor : Accessor<PipeBase, IImplPipeBase>
	{
    
		public static IEnumerable<PipeHeatTransfer> PrimeHeatTransfer(IEnumerable<PipeBase> objects, params string[] propertyNames)
		{
			var cachedAccess = GetFacadeAccessor(Infrastructure.System.NuSystem.GetService<IDomainObjectHost>());
			return cachedAccess.PrimeRelationship(objects, PipeBaseAccessor.HeatTransfer, propertyNames).Cast<PipeHeatTransfer>();
		}
		
		
		///<summary>
		///Return the non-abstract subtypes of PipeBase
		///</summary>
		protected override IList<Type> ImmediateSubtypes
		{
			get
			{
				return new Type[] { typeof(Velroren.Production.Engineering.Model.StandardDomain.Pipe), 
					typeof(Velroren.Production.Engineering.Model.StandardDomain.TubingSection)};
			}
		}
		internal static PipeBaseAccessor CreateAccessor(IDomainObjectHost 
		host)
		{
			return new PipeBaseAccessor(host);
		}

		private PipeBaseAccessor(IDomainObjectHost host) : base(host)
		{
		}
		
		///<inheritdoc/>
		public new static PipeBaseAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (PipeBaseAccessor)Accessor<PipeBase,IImplPipeBase>.GetFacadeAccessor(host);
		}
		
		///<inheritdoc/>        
		public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		///<summary>
		///Null-Object pattern style 'factory' method for creating a NullPipeBase instance to return to clients that
		///expect a non-null PipeBase when a nonexistent ObjectID is specified in an identity lookup, or in other cases.
		///</summary>
		///<exception cref="System.InvalidOperationException">IsGood == true: Attempt to create NullPipeBase instance from a good IImplPipeBase</exception>
		public override PipeBase Materialize(IImplPipeBase domainObjectImpl)
		{
			if (domainObjectImpl.IsGood)
			{
				throw new InvalidOperationException("Attempt to create NullPipeBase instance from a good IImplPipeBase");
			}
			return new NullPipeBase(this, domainObjectImpl);
		}

		///<inheritdoc/>
		public new System.Collections.Generic.ICollection<PipeBase> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		///<inheritdoc/>
		public new System.Collections.Generic.ICollection<PipeBase> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		///<inheritdoc/>
		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		
		/// <summary>
		/// A null-object-pattern implementation of PipeBase.
		/// </summary>
		private class NullPipeBase : PipeBase
		{
			[ExcludeFromCodeCoverage]
			public NullPipeBase(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
				: base(accessor, domainObjectImpl)
			{
			}
		}
		
		///<summary>
		///Criteria class for constructing and executing query against the PipeBase table.
		///</summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
		{
			public QueryConstraint<bool> AnnulusFlow;
			
			///<summary>
			///Inner diameter in meters
			///</summary>
			///<value>
			///This query constraint applies against the INNERDIAMETER column in the PipeBase table
			///</value>
			public QueryConstraint<double> InnerDiameter;
			
			///<summary>
			///Length in meters
			///</summary>
			///<value>
			///This query constraint applies against the LENGTH column in the PipeBase table
			///</value>
			public QueryConstraint<double> Length;
			
			///<summary>
			///Roughness
			///</summary>
			///<value>
			///This query constraint applies against the ROUGHNESS column in the PipeBase table
			///</value>
			public QueryConstraint<double> Roughness;
			
			///<summary>
			///Wall thickness in meters
			///</summary>
			///<value>
			///This query constraint applies against the WALLTHICKNESS column in the PipeBase table
			///</value>
			public QueryConstraint<double> WallThickness;
			
			///<summary>
			///Identifies the catalog name this object is sourced from
			///</summary>
			///<value>
			///This query constraint applies against the CATALOGNAME column in the PipeBase table
			///</value>
			public QueryConstraint<string> CatalogName;
			
			///<summary>
			///Identifies the label of the catalog entry this object is sourced from
			///</summary>
			///<value>
			///This query constraint applies against the CATALOGLABEL column in the PipeBase table
			///</value>
			public QueryConstraint<string> CatalogLabel;
			
			///<summary>
			///Outside diameter of inner pipe in meters
			///</summary>
			///<value>
			///This query constraint applies against the INNERPIPEOUTSIDEDIAMETER column in the PipeBase table
			///</value>
			public QueryConstraint<double> InnerPipeOutsideDiameter;
			
			///<summary>
			///  Inside diameter of outer pipe in meters
			///</summary>
			///<value>
			///This query constraint applies against the OUTERPIPEINSIDEDIAMETER column in the PipeBase table
			///</value>
			public QueryConstraint<double> OuterPipeInsideDiameter;
			
			///<summary>
			///Outer pipe wall thickness in meters
			///</summary>
			///<value>
			///This query constraint applies against the OUTERPIPEWALLTHICKNESS column in the PipeBase table
			///</value>
			public QueryConstraint<double> OuterPipeWallThickness;
			
			///<summary>
			///Id of HeatTransfer
			///<para>Traversal of the PipeHeatTransfer relationship</para>
			///</summary>
			///<value>The HeatTransferCriteria sets the criteria used for a cross-domain join on Id of HeatTransfer.</value>
			public QueryConstraint<PipeHeatTransfer> HeatTransfer;
		}
	}
}
