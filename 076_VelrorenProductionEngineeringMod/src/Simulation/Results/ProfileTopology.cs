using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	/// <summary>
	/// A helper class for showing the path and direction of profiles
	/// </summary>
	public class ProfileTopology
	{
		private readonly string startNodeName;
		private readonly string endNodeName;
		private readonly bool isForward;

		/// <summary>
		/// The start of the path that this profile results covers
		/// </summary>
		public string StartNodeName
		{
			get { return this.startNodeName; }
		}

		/// <summary>
		/// The end of the path that this profile results covers
		/// </summary>
		public string EndNodeName
		{
			get { return this.endNodeName; }
		}

		/// <summary>
		/// True for increasing values of Node Position
		/// </summary>
		public bool IsForward
		{
			get { return this.isForward; }
		}

		private ProfileTopology(string startNodeName, string endNodeName, bool isForward)
		{
			this.startNodeName = startNodeName;
			this.endNodeName = endNodeName;
			this.isForward = isForward;
		}

		/// <summary>
		/// Create an instance of ProfileTopology from a result description
		/// </summary>
		/// <param name="description">The result description</param>
		public static ProfileTopology FromResultDescription(string description)
		{
			var parts = description.Split(';');
			if (parts.Length > 3)
			{
				return new ProfileTopology(parts[2], parts[3], string.Equals(parts[1], "Forward", StringComparison.Ordinal));
			}

			return null;
		}
	}
}
