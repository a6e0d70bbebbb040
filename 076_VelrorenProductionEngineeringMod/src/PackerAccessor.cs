/*
 * Gives facade access to Packer equipment objects through typed query and count wrappers over the
 * generic Accessor base. Its query criteria adds Length to the equipment criteria, and Prime
 * fetches Length for many packers in one priming scope. The Created, Deleted and Changed events
 * forward every subscription to the base events. Packer has no subtypes, and Materialize wraps any
 * implementation in a plain Packer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for Packer")]
	[ExcludeFromCodeCoverage]
	public partial class PackerAccessor : Accessor<Packer, IImplPacker>
	{
		/// <summary>
		/// Copies the packers into a list and primes their Length property inside a priming scope
		/// that is disposed when the block ends; a null sequence makes ToList throw
		/// ArgumentNullException.
		/// </summary>
		public static void Prime(IEnumerable<Packer> objects)
		{
			string[] properties = { "Length" };
			using (FacadeAccessor.StartPriming())
			{
				List<Packer> list = objects.ToList<Packer>();
				FacadeAccessor.PrimeProperties(list, properties);
			}
		}

		/// <summary>
		/// Hides the base event but adds and removes handlers on it, so subscribing through
		/// PackerAccessor or through the base reaches the same handler list; Deleted and Changed
		/// below work the same way.
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}

		public new event EventHandler<DomainObjectEventGroup> Deleted
		{
			add
			{
				base.Deleted += value;
			}
			remove
			{
				base.Deleted -= value;
			}
		}

		public new event EventHandler<DomainObjectEventGroup> Changed
		{
			add
			{
				base.Changed += value;
			}
			remove
			{
				base.Changed -= value;
			}
		}

		private PackerAccessor(IDomainObjectHost host)
			: base(host)
		{
		}

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
		{
			public QueryConstraint<double> Length;
		}

		protected override IList<System.Type> ImmediateSubtypes
		{
			get
			{
				// An empty array tells the base that Packer has no direct subtypes.
				return new System.Type[0];
			}
		}

		internal static PackerAccessor Create(IDomainObjectHost host) { return new PackerAccessor(host); }
		/// <summary>
		/// Throws InvalidCastException if the base returns an accessor for this host that is not a
		/// PackerAccessor.
		/// </summary>
		public static PackerAccessor GetFacadeAccessor(IDomainObjectHost host) { return (PackerAccessor)Accessor<Packer, IImplPacker>.GetFacadeAccessor(host); }
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) { return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings); }
		public override Packer Materialize(IImplPacker domainObjectImpl)
		{
			// Unlike the Operation accessor, this makes no stub check; every implementation
			// becomes a Packer bound to this accessor.
			return new Packer(this, domainObjectImpl);
		}
        public ICollection<Packer> Query(INuDataSource dataSource, QueryCriteria criteria) { return base.Query(dataSource, (AbstractQueryCriteria)criteria); }
        public ICollection<Packer> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) { return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames); }
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) { return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria); }
	}
}
