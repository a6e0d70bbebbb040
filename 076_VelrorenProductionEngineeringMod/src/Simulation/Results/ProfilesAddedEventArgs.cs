using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	/// <summary>
	/// Event args, carrying the information about the profiles that were added to the <see cref="ProfileTableResult{T}.Profiles"/> dictionary
	/// </summary>
	public class ProfilesAddedEventArgs : EventArgs
	{
		private readonly KeyValuePair<string, ResultProfile>[] profiles;

		/// <summary>
		/// Key defines the node affected
		/// </summary>
		public IEnumerable<KeyValuePair<string, ResultProfile>> Profiles
		{
			get { return this.profiles; }
		}

		/// <summary>
		/// Create an instance of the event args. Prevent the IEnumerable from being "too lazy"
		/// </summary>
		/// <param name="profiles"></param>
		public ProfilesAddedEventArgs(IEnumerable<KeyValuePair<string, ResultProfile>> profiles)
		{
			this.profiles = profiles.ToArray();
		}
	}
}
