using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
	/// <summary>
	/// System Factory Interface
	/// 
	/// </summary>
	public interface ISystemFactory
	{
		/// <summary>
		/// Used to create an enumerable list of loggers.
		/// </summary>
		/// <returns>IEnumerable of ILogger.</returns>
		IEnumerable<ILogger> CreateLoggers();

		/// <summary>
		/// Used to create a unit converter.
		/// </summary>
		/// <returns>IModelUnitConverter</returns>
		IModelUnitConverter CreateUnitConverter();

		/// <summary>
		/// Used to create a CurrentUnitSystem.
		/// </summary>
		/// <returns>ICurrentUnitSystem.</returns>
		ICurrentUnitSystem CreateCurrentUnitSystem();
	}
}
