/*
 * Wraps one settable string value so that a string can be carried as an option object.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IStringOption
	{
		/// <summary>
		/// The string value.
		/// </summary>
		string Value { get; set; }
	}
}
