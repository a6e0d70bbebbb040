/*
 * Sliding sleeve equipment whose only field of its own is IsOpen, with false as its declared
 * default. Its naming, identity and equality members all come from IImplEquipment and the other
 * interfaces it lists.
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
	public interface IImplSlidingSleeve : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplSlidingSleeve>
	{
		[DefaultValue(false)]
		bool IsOpen
		{
			get;
			set;
		}
	}
}
