/*
 * A sensitivity variable for an operation. VariableType says which quantity varies and defaults to
 * varNone, and ValuesList holds its double values. IsActive and ApplyAll are flags that default to
 * false. The rest comes from IImplBaseVariable.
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
	public interface IImplSensitivityVariable : IImplBaseVariable, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseVariable>, IEquatable<IImplSensitivityVariable>
	{
		[DefaultValue(false)]
		bool ApplyAll
		{
			get;
			set;
		}

		[DefaultValue(false)]
		bool IsActive
		{
			get;
			set;
		}

		IImplOperation Operation
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only, so values are added to or removed from the collection in place.
		/// </summary>
		IDomainObjectCollection<IImplDoubleValue> ValuesList
		{
			get;
		}

		[DefaultValue(SensitivityVariableType.varNone)]
		SensitivityVariableType VariableType
		{
			get;
			set;
		}
	}
}
