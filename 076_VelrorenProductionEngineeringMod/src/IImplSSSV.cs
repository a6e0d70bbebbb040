/*
 * Equipment type IImplSSSV adds a single field of its own, BeanID. BeanID is in the Choke_Size
 * unit category and declares NaN as its default. Naming, identity and equality members all come
 * from the inherited interfaces.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSSSV : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplSSSV>
	{
		[UnitMeasurement("Choke_Size")]
		[DefaultValue(double.NaN)]
		double BeanID
		{
			get;
			set;
		}
	}
}
