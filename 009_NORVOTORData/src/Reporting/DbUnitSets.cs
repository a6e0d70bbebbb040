using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Provides the ability to load and to apply the unit sets stored in the runtime data
	/// dictionary file.
	/// </summary>
	public static class DbUnitSets
	{
		/// <summary>
		/// Set even when the query fails or returns nothing, so loading is tried only once per
		/// process.
		/// </summary>
		private static bool _loadedDefaultUnitsSets;
		private static object _loadUnitSetLock;

		static DbUnitSets()
		{
			_loadUnitSetLock = new object();

			// Property values are converted with database units only while the database unit set
			// is the one applied.
			UnitSet.UnitSetApplied += delegate(object o, string name) 
			{ 
				CollectionStorage.ApplyDbUnitsToPropertyValues = name == UnitSet.DatabaseUnitSetName; 
			};
		}

		/// <summary>
		/// Applies the preferred unit set from the application settings.
		/// </summary>
		public static void ApplyPreferredUnitSet()
		{
			// Falls back to the database unit set when no unit set name is configured.
			string unitSetName = IAppInfo.GetAppSetting("UnitSetName", UnitSet.DatabaseUnitSetName);
			UnitSet.ApplyUnitSet(unitSetName);
		}

		/// <summary>
		/// Loads the default unit sets from the runtime data dictionary such that display names are available for db names.
		/// </summary>
		internal static void LoadDefaultUnitSets()
		{
			lock (_loadUnitSetLock)
			{
				if (!_loadedDefaultUnitsSets)
				{
					// Do not load "database unit set" - that is special and we do not need to for display.
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("SELECT UnitSetName, VariableType, UnitString");
					sb.AppendLine("FROM PetroSIM_UnitSets us");
					sb.AppendLine("   INNER JOIN PetroSIM_Units u on us.UnitSetID = u.UnitSetID");
					sb.AppendLine("WHERE UnitSetName <> 'Database'");
					using (PSDbConnection conn = PSDbConnection.TryOpenDataDictionary())
					using (DataSet unitSetData = conn?.Execute(sb.ToString()))
					{
						var unitSets = unitSetData?.GetDataTable()?.AsEnumerable();
						if (unitSets != null)
						{
							try
							{
								foreach (var unitSet in unitSets
									.GroupBy(
										g => g.Field<string>("UnitSetName"), 
										v => new { VariableType = v.Field<string>("VariableType"), UnitString = v.Field<string>("UnitString") }))
								{
									Dictionary<PropertyType, string> units = new Dictionary<PropertyType, string>();
									foreach (var varTypeAndUnitString in unitSet)
									{
										PropertyType pt = PropertyType.FindTypeByName(varTypeAndUnitString.VariableType, false);
										// Unknown variable types are skipped so one bad row does
										// not drop the whole unit set.
										if (pt != null) // I don't actually want to error here; getting the right unit for this property type isn't crucial...
										{
											// Dictionary.Add throws on a repeated property type,
											// and the catch below then stops all remaining sets
											// from being added.
											units.Add(pt, varTypeAndUnitString.UnitString);
										}
									}
									UnitSet.AddUnitSet(unitSet.Key, units);
								}
							}
							catch (Exception err)
							{
								IAppInfo.EmitException(err);
							}
						}
					}
					_loadedDefaultUnitsSets = true;
				}
			}
		}
	}
}
