/*
 * Takes a redesign mode, installs valves for a design operation, and exposes the design valves
 * read-only.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGasliftValveInstaller
	{
		RedesignEnumType RedesignType { get; set; }

		IEnumerable<IGasliftValve> DesignValves { get; }

		int Install(GLDesignOperation operation);
	}
}
