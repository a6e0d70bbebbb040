namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>
	/// Generates unique IDs for distributed model components
	/// </summary>
	public class EngineUIDGenerator
	{
		/// <summary>
		/// Next UID which will be assigned
		/// </summary>
		private int nextUID = 1;

		/// <summary>
		/// The UID to DurableId map
		/// </summary>
		private Dictionary<int, string> uidToDurableIdMap = new Dictionary<int, string>();

		/// <summary>
		/// Gets the map of UIDs to DurableIDs
		/// </summary>
		public ReadOnlyDictionary<int, string> UIDToDurableIdMap
		{
			get { return new ReadOnlyDictionary<int, string>(this.uidToDurableIdMap); }
		}

		/// <summary>
		/// Gets the UIDs by DurableID. This is no exactly the same as reverse map of UIDToDurableIdMap
		/// </summary>
		public ReadOnlyDictionary<string, IEnumerable<int>> DurableIdToUIDMap
		{
			get { return new ReadOnlyDictionary<string, IEnumerable<int>>(this.uidToDurableIdMap.ToLookup(kp => kp.Value).ToDictionary(g => g.Key, g => g.Select(kp => kp.Key))); }
		}

		/// <summary>
		/// Gets the next available UID.
		/// </summary>
		/// <param name="droidString">passed DurableID</param>
		/// <returns>
		/// New UID
		/// </returns>
		public int GetNextUID(string droidString)
		{
			this.AssignUID(droidString, this.nextUID);
			return this.nextUID++;
		}

		/// <summary>
		/// Assigns the UID.
		/// </summary>
		/// <param name="droid">The droid.</param>
		/// <param name="uid">The uid.</param>
		private void AssignUID(string droid, int uid)
		{
			this.uidToDurableIdMap[uid] = droid;
		}
	}
}
