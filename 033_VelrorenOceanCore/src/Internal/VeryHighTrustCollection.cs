using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Ocean.Core.Internal
{
	/// <summary>
	/// Provides access to a fixed collection of the module trusts that are granted very high trust.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	internal static class VeryHighTrustCollection
	{
		/// <summary>
		/// Determines whether a module trust is in the closed list.
		/// </summary>
		/// <param name="moduleTrust">module trust to look up</param>
		[EditorBrowsable (EditorBrowsableState.Never)] // Creating security risk with adding this trust..
		internal static bool Contains (ModuleTrust moduleTrust)
		{
			// string.Equals(object) is true only for a string with the same characters and case.
			// Any other value falls through to the name check.
			if (HighTrustKeyToken.Equals (moduleTrust.PublicKeyToken) == true)
				return true;
			return Contains (moduleTrust.Name);
		}

		/// <summary>
		/// Determines whether a module trust name is in the closed list.
		/// </summary>
		/// <param name="trustName">Module trust name, i.e. ModuleTrust.Name</param>
		[EditorBrowsable (EditorBrowsableState.Never)] // Creating security risk with adding this trust..
		internal static bool Contains (string trustName)
		{
			// The match is ordinal and case-sensitive against a fixed list that includes
			// CoreSystem.OceanTrust.Name, read when this class is first used.
			return VeryHighTrusts.Contains (trustName);
		}

		/// <summary>
		/// Key token value used by the vendor's signed assemblies, as retrieved by
		/// <see cref="System.Reflection.AssemblyName.GetPublicKeyToken()"/> and returned
		/// by <see cref="System.Reflection.AssemblyName.GetPublicKeyToken()"/> as a string.
		/// </summary>
		static readonly string HighTrustKeyToken = "14ef4a483ef6a64b";

		/// <summary>
		/// Provides a spot to hold the known prefixes used as trust entities.
		/// </summary>
		static readonly List <string> VeryHighTrusts = new List<string> (new [] { CoreSystem.OceanTrust.Name,
			"PetrelInternalTrust", "PetrelExtension", "RDR", "Fennovik.GmbH", "Talneria",
			"QIInversion", "Fennovik-NAL" });
	}
}
