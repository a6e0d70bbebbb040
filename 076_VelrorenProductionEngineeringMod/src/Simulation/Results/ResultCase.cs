using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	/// <summary>
	/// Represents a computation case
	/// </summary>
	public class ResultCase
	{
		private readonly ConcurrentDictionary<string, ScalarDataItem> scalarValues = new ConcurrentDictionary<string, ScalarDataItem>();

		/// <summary>
		/// Create an instance of ResultCase
		/// </summary>
		/// <param name="id">The generation case id</param>
		/// <param name="name">The case name</param>
		/// <param name="tag">Optional: The tag associated with the case</param>
		public ResultCase(int id, string name, string tag)
		{
			this.Id = id;
			this.Name = ReplaceObsoleteCaseNameChars(name ?? id.ToString(CultureInfo.CurrentUICulture));
			this.Tag = tag;
		}

		/// <summary>
		/// The computation case's name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// The generation case id
		/// </summary>
		public int Id { get; }

		/// <summary>
		/// The tag associated with this case. Can be null
		/// </summary>
		public string Tag { get; }

		/// <summary>
		/// Indexer into the scalar values. Key is the result variable key
		/// </summary>
		/// <param name="variableKey">The variable key, e.g. <see cref="NodalResult.PressureKey"/></param>
		/// <returns>The requested variable if it exists, null otherwise</returns>
		public object this[string variableKey]
		{
			get
			{
				ScalarDataItem scalarValue;
				return this.scalarValues.TryGetValue(variableKey, out scalarValue) ? scalarValue.Value : null;
			}
		}

		internal void AddScalarValue(string resultKey, ScalarDataItem scalarValue)
		{
			this.scalarValues.TryAdd(resultKey, scalarValue);
		}

		/// <summary>
		/// Merges the values from the other case into this one. Does not overwrite any existing values
		/// </summary>
		/// <param name="otherCase">The other case. All associated variable values which do not exist in this case will be added when possible</param>
		/// <returns>The updated case - the same reference as the applied reference</returns>
		public ResultCase MergeWith(ResultCase otherCase)
		{
			foreach (var kvp in otherCase.scalarValues)
			{
				this.scalarValues.TryAdd(kvp.Key, kvp.Value);
			}

			return this;
		}

		private static string ReplaceObsoleteCaseNameChars(string name)
		{
			return name
				.Replace("_BG", string.Empty)
				.Replace("_PG", string.Empty);
		}

		/// <summary>
		/// Returns a scalar value if it exists in <see cref="ResultCase"/>, or the specified default value.
		/// </summary>
		/// <typeparam name="T">Value type</typeparam>
		/// <param name="variableKey">The key into the <see cref="ResultCase"/>, e.g. <see cref="NodalResult.PressureKey"/></param>
		/// <param name="selector">A selector to extract the value from the given scalar item</param>
		/// <param name="defaultValue">The default value to use, if no value as the given key exists in <see cref="ResultCase"/></param>
		/// <returns>The found value or the given default value, if none is found</returns>
		public T GetValueOrDefault<T>(string variableKey, Func<ScalarDataItem, T> selector, T defaultValue) where T : struct
		{
			T value;

			return this.TryGetValue(variableKey, selector, out value)
				? value
				: defaultValue;
		}

        /// <summary>
        /// Tries to return a scalar value if it exists in <see cref="ResultCase"/>.
        /// </summary>
        /// <param name="variableKey">The key into the <see cref="ResultCase"/>, e.g. Data:Pressure for nodes</param>
        /// <param name="selector">A selector to extract the value from the given scalar item</param>
        /// <param name="value">The found value if found and converted, otherwise T's default value</param>
        /// <typeparam name="T">Value type</typeparam>
        /// <returns>true if the value was found and could be converted</returns>
        public bool TryGetValue<T>(string variableKey, Func<ScalarDataItem, T> selector, out T value) where T : struct
        {
            ScalarDataItem scalarValue;
            if (!this.scalarValues.TryGetValue(variableKey, out scalarValue))
            {
                value = default(T);
                return false;
            }

            value = selector(scalarValue);
            return true;
        }

		/// <summary>
		/// Fetches all items starting with the specified definitions
		/// </summary>
		/// <param name="startValues">A list of start strings to match against</param>
		/// <returns>All matching items</returns>
		public IEnumerable<ScalarDataItem> GetItemsStartingWith(IEnumerable<string> startValues)
		{
			foreach (var kvp in this.scalarValues)
			{
				foreach (var startValue in startValues.Where(startValue => kvp.Key.StartsWith(startValue)))
				{
					yield return kvp.Value;
				}
			}
		}
	}
}
