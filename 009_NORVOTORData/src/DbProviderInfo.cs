/*
 * Describes ADO.NET provider registrations and keeps the process's provider and Entity Framework 6
 * setup in order. AddRequiredProviders writes the built-in Oracle managed and SQLite registrations
 * into the config-file provider table and into the private table cached by DbProviderFactories.
 * Then, if IsEF6Available, it installs PSDbConfiguration as EF's configuration. InstallProviders
 * runs only with admin rights and EF6 unavailable; it replaces a GAC copy of either EF assembly
 * that is older than the copy beside this assembly. ValidateInstalledProviders applies the same
 * version test without changing anything.
 */
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NORVOTOR.Data
{
	internal class DbProviderInfo
	{
		#region Static Data

		/// <summary>
		/// Both are created in the static constructor and are the only registrations
		/// AddRequiredProviders injects.
		/// </summary>
		private static DbProviderInfo OracleProviderInfo;
		private static DbProviderInfo SQLiteProviderInfo;

		/// <summary>
		/// Each name is expected as "&lt;name&gt;.dll" in the directory of the executing assembly,
		/// and also as a GAC entry.
		/// </summary>
		private static readonly string[] _ef6Assemblies = new string[]
		{
			"EntityFramework",
			"EntityFramework.SqlServer"
		};

		/// <summary>
		/// Null until IsEF6Available is first read; after that the answer is fixed for the life of
		/// the process.
		/// </summary>
		private static bool? _isEF6Available;
		internal static readonly string EF6ErrorString = "Entity Framework 6.2 is not available because an older version is installed in the Global Assembly Cache.";

		#endregion

		#region Properties

		public string Name { get; set; }
		public string Description { get; set; }
		public string InvariantName { get; set; }
		public string AssemblyQualifiedName { get; set; }

		#endregion

		#region Overridden Methods

		#region ToString Override

		public override string ToString()
		{
			return InvariantName;
		}

		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Rows match on InvariantName alone, so an existing registration with a different version
		/// or type is still treated as the same provider.
		/// </summary>
		private bool IsEquivalent(DataRow row)
		{
			return row.Field<string>("InvariantName") == this.InvariantName;
		}

		/// <summary>
		/// The table must have these four columns. A missing column throws out of AddProviderInfo,
		/// and AddRequiredProviders emits that exception.
		/// </summary>
		private void AddToTable(DataTable table)
		{
			var row = table.NewRow();
			row["Name"] = Name;
			row["Description"] = Description;
			row["InvariantName"] = InvariantName;
			row["AssemblyQualifiedName"] = AssemblyQualifiedName;

			table.Rows.Add(row);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// The query is deferred, so it reads the factory table when enumerated; it sees
		/// registrations added by AddRequiredProviders if it runs after them.
		/// </summary>
		public static IEnumerable<DbProviderInfo> GetAll()
		{
			return from DataRow row in DbProviderFactories.GetFactoryClasses().Rows
				   select FromRow(row);
		}

		#region class constructor

		static DbProviderInfo()
		{
			OracleProviderInfo = new DbProviderInfo()
			{
				Name = "ODP.NET, Managed Driver",
				Description = "Oracle Data Provider for .NET, Managed Driver",
				InvariantName = "Oracle.ManagedDataAccess.Client",
				AssemblyQualifiedName = "Oracle.ManagedDataAccess.Client.OracleClientFactory, Oracle.ManagedDataAccess, Version=4.121.1.0, Culture=neutral, PublicKeyToken=89b483f429c47342"
			};

			SQLiteProviderInfo = new DbProviderInfo()
			{
				Name = "SQLite Data Provider",
				Description = ".Net Framework Data Provider for SQLite",
				InvariantName = "System.Data.SQLite",
				AssemblyQualifiedName = "System.Data.SQLite.SQLiteFactory, System.Data.SQLite, Version=1.0.105.1, Culture=neutral, PublicKeyToken=db937bc2d44ff139"
			};
		}

		#endregion

		internal static void InstallProviders()
		{
			// A GAC install needs administrator rights, so without them, or when the loaded EF6
			// assemblies already pass validation, nothing is done.
			if (IsEF6Available || !WindowsFunctions.RunningAsAdmin()) return;

			var currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			foreach (var assemblyName in _ef6Assemblies)
			{
				string queryPath;
				// Assemblies absent from the GAC are skipped; queryPath receives the location of
				// the GAC copy.
				if (!GACFunctions.TryQueryAssemblyInfo(assemblyName, out queryPath)) continue;
				var source = Path.Combine(currentDir, string.Format("{0}.dll", assemblyName));
				if (File.Exists(source) && File.Exists(queryPath))
				{
					Version sourceVersion = FileVersionInfo.GetVersionInfo(source).ToVersion();
					Version targetVersion = FileVersionInfo.GetVersionInfo(queryPath).ToVersion();
					// Example: GAC file version 6.1.3 and local 6.2.0 gives 6.1.3 < 6.2.0, so the
					// local file is installed. An equal or newer GAC copy is left alone.
					if (targetVersion < sourceVersion)
					{
						GACFunctions.InstallAssembly(source);
					}
				}
			}
		}

		/// <summary>
		/// Returns false when a GAC-registered EF assembly has no local or GAC file, or when its
		/// GAC file is older than the local one. Assemblies not in the GAC count as valid, so with
		/// neither registered the result is true.
		/// </summary>
		internal static bool ValidateInstalledProviders()
		{
			var currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			foreach (var assemblyName in _ef6Assemblies)
			{
				string queryPath;
				if (!GACFunctions.TryQueryAssemblyInfo(assemblyName, out queryPath)) continue;
				var source = Path.Combine(currentDir, string.Format("{0}.dll", assemblyName));
				if (!File.Exists(source) || !File.Exists(queryPath))
					return false;

				Version sourceVersion = FileVersionInfo.GetVersionInfo(source).ToVersion();
				Version targetVersion = FileVersionInfo.GetVersionInfo(queryPath).ToVersion();
				if (targetVersion < sourceVersion)
					return false;
			}
			return true;
		}

		internal static void AddRequiredProviders()
		{
			try
			{
				var providerTable = ConfigurationManager.GetSection("system.data") as DataSet;
				// A missing system.data section or table leaves configTable null, which
				// AddProviderInfo skips.
				var index = (null == providerTable) ? -1 : providerTable.Tables.IndexOf("DbProviderFactories");
				var configTable = (index < 0) ? null : providerTable.Tables[index];

				// Called for its side effect: it fills the private static provider table read by
				// reflection below.
				DbProviderFactories.GetFactoryClasses();
				var factoriesType = typeof(DbProviderFactories);
				var factoriesFlags = (BindingFlags.NonPublic | BindingFlags.Static);
				// Whichever of the two private field names exists is used. If neither exists,
				// GetValue throws and the catch below emits the error.
				var field = factoriesType.GetField("_configTable", factoriesFlags)
					?? factoriesType.GetField("_providerTable", factoriesFlags);
				var fieldValue = field.GetValue(null);
				// The cached value may be a whole DataSet, in which case its DbProviderFactories
				// table is used, or the DataTable itself.
				if (fieldValue is DataSet)
				{
					var dataSet = (DataSet)fieldValue;
					index = dataSet.Tables.IndexOf("DbProviderFactories");
					fieldValue = ((index < 0) ? null : dataSet.Tables[index]);
				}
				var tableValue = (DataTable)fieldValue;
				var tables = new DataTable[] { configTable, tableValue };

				AddProviderInfo(OracleProviderInfo, tables);
				AddProviderInfo(SQLiteProviderInfo, tables);
			}
			catch (Exception ex)
			{
				// Provider registration failures are reported, not thrown, so the EF configuration
				// step below is still attempted.
				IAppInfo.EmitException(ex, null);
			}

			try
			{
				if (IsEF6Available)
				{
					// Done only after both EF6 assemblies validate; a rejected configuration is
					// emitted, not rethrown.
					DbConfiguration.SetConfiguration(new PSDbConfiguration());
				}
			}
			catch (Exception ex)
			{
				IAppInfo.EmitException(ex, null);
			}
		}

		internal static bool IsEF6Available
		{
			get
			{
				if (!_isEF6Available.HasValue)
				{
					// The && short-circuits, so EntityFramework.SqlServer is not loaded when
					// EntityFramework fails validation.
					_isEF6Available = ValidateAssembly("EntityFramework")
					  && ValidateAssembly("EntityFramework.SqlServer");
				}
				return _isEF6Available.Value;
			}
		}

		private static void AddProviderInfo(DbProviderInfo info, IEnumerable<DataTable> tables)
		{
			foreach (var table in tables)
			{
				if (table == null) continue;

				try
				{
					// ToArray snapshots the rows so removing them does not disturb the loop. Every
					// row with the same invariant name is removed, then exactly one fresh row is
					// added.
					foreach (var row in table.Rows.Cast<DataRow>().ToArray())
					{
						if (info.IsEquivalent(row)) table.Rows.Remove(row);
					}
					info.AddToTable(table);
				}
				catch (ConstraintException) { }
				catch (ConfigurationException) { }
			}
		}

		private static DbProviderInfo FromRow(DataRow row)
		{
			return new DbProviderInfo()
			{
				Name = row.Field<string>("Name"),
				Description = row.Field<string>("Description"),
				InvariantName = row.Field<string>("InvariantName"),
				AssemblyQualifiedName = row.Field<string>("AssemblyQualifiedName")
			};
		}

		/// <summary>
		/// True when the loaded assembly did not come from the GAC. A GAC-loaded assembly passes
		/// only if its file version is at least that of the local DLL. Any failure, such as an
		/// unloadable assembly or a missing local file, yields false and is emitted.
		/// </summary>
		private static bool ValidateAssembly(string shortName)
		{
			bool result = false;
			try
			{
				var assembly = Assembly.Load(new AssemblyName(shortName));
				if (!assembly.GlobalAssemblyCache)
				{
					result = true;
				}
				else
				{
					var currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					var source = Path.Combine(currentDir, string.Format("{0}.dll", shortName));
					var sourceVersion = FileVersionInfo.GetVersionInfo(source).ToVersion();
					var installVersion = FileVersionInfo.GetVersionInfo(assembly.Location).ToVersion();
					result = (installVersion >= sourceVersion);
				}
			}
			catch (Exception ex)
			{
				IAppInfo.EmitException(ex, null);
			}
			return result;
		}

		#endregion
	}
}
