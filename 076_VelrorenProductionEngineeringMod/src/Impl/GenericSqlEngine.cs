/*
 * Runs SQL text against a supplied ADO.NET connection, creating each command from the given
 * provider factory. Both ExecuteCommand overloads pass their text to Execute, which expands it
 * through GetCommands into one or more texts and runs each with ExecuteNonQuery on the same
 * command object. ExecuteQuery skips that expansion and buffers every row. The parameterised
 * overload binds values through the database service fetched from ServiceDirectory at
 * construction. The connection is never opened or closed here, so callers must open it before any
 * call.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    public class GenericSqlEngine : ISqlEngine
    {
        [NotNull]
        private readonly DbConnection connection;

        [NotNull]
        private readonly DbProviderFactory providerFactory;

        /// <summary>
        /// Resolved once in the constructor and used only by the parameterised ExecuteCommand to
        /// create parameters.
        /// </summary>
        private IDatabaseService dbService;

        public DbConnection Connection
        {
            get { return this.connection; }
        }

        public GenericSqlEngine([NotNull] DbProviderFactory providerFactory, [NotNull] DbConnection connection)
        {
            this.providerFactory = providerFactory;
            this.connection = connection;
            this.dbService = ServiceDirectory.GetService<IDatabaseService>();
        }

        public void ExecuteCommand(string commandString)
        {
            using (var destinationCommand = this.providerFactory.CreateCommand())
            {
                this.Execute(destinationCommand, commandString);
            }
        }

        public void ExecuteCommand(string commandString, IEnumerable<string> columns, IEnumerable<object> values)
        {
            // Columns and values are paired by position, so both sequences are materialised once
            // to be counted and indexed.
            var valueList = values.ToList();
            var columnNames  = columns.ToList();

            // A length mismatch throws before any command is created, so nothing runs.
            if (columnNames.Count != valueList.Count)
            {
                throw new ArgumentException(CoreResourceStrings.ParameterListNotMatched);
            }

            List<string> valuesClause = new List<string>();
            
            using (DbCommand cmd = this.providerFactory.CreateCommand())
            {
                // Each column adds one parameter to cmd through the database service, and the
                // clause gets that parameter's name prefixed with @. The index i picks the value
                // at the same position, so columns [A, B] with values [1, 2] bind A to 1 and B to
                // 2.
                valuesClause.AddRange(
                    columnNames
                        .Select(
                            (t, i) =>
                            this.dbService.AddParameter(cmd, t, valueList[i]))
                        .Select(parameter => "@" + parameter.ParameterName));

                // The placeholders are joined with the comma string and wrapped in the bracket
                // strings. For example, parameters named p1 and p2 give open bracket, @p1, comma,
                // @p2, close bracket, appended after the Values text.
                string valuesClauseString = CoreResourceStrings.OpenBracket
                                            + string.Join(CoreResourceStrings.Comma, valuesClause)
                                            + CoreResourceStrings.CloseBracket;
                // The parameters stay attached to cmd, so if the text expands into several
                // commands, each one runs with the same bound values.
                this.Execute(cmd, commandString + CoreResourceStrings.Values + valuesClauseString);
            }

        }

        /// <summary>
        /// Runs the expanded texts in order on one command object. The first failure is written to
        /// the console and rethrown, so later texts do not run.
        /// </summary>
        private void Execute(DbCommand dbCommand, string commandText)
        {
            dbCommand.Connection = this.connection;
            dbCommand.CommandType = CommandType.Text;
            IEnumerable<string> commands = GetCommands(commandText);
            // ToList forces the lazy Select in GetCommands, producing every expanded text before
            // the first one runs.
            List<string> commandList = commands.ToList();
            foreach (var command in commandList)
            {
                dbCommand.CommandText = command;
                try
                {
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns every row as an object array sized to the reader's field count, in reader order,
        /// and an empty list when no rows come back. The text runs as given, with no tag expansion.
        /// </summary>
        public ICollection<object[]> ExecuteQuery(string commandString)
        {
            using (var cmd = this.providerFactory.CreateCommand())
            {
                cmd.Connection = this.connection;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = commandString;

                var lst = new List<object[]>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        lst.Add(row);
                    }
                }
                return lst;
            }
        }

        /// <summary>
        /// Substituted for the table-names tag by GetCommands, so a command containing that tag
        /// runs 21 times, once per entry in this order.
        /// </summary>
        private static readonly string[] Tables = new[]
            {
                "Fluids",
                "Trends",
                "TrendTable",
                "FittingList",
                "IPRConfig",
                "PVT",
                "PVTPoint",
                "PIPEAnnular",
                "PIPEBranch",
                "INJTable",
                "IPRGilbert",
                "IPRFetkovich",
                "IPRVogel",
                "IPRPIProperties",
                "PIProperties2",
                "BackPressConvTable",
                "BackPressConvProperties",
                "BackPressConvProperties2",
                "AuxTable",
                "COMPConv",
                "COMPConvProperties"
            };

        /// <summary>
        /// Substituted for the fluid tag by GetCommands, giving five commands.
        /// </summary>
        private static readonly string[] commandStringWithFluidTagsToReplace = new[]
            {
                "CompressorFluidMoleFraction",
                "Fluid",
                "FluidMole",
                "FluidMoleFractions",
                "WorkingFluid"
            };

        /// <summary>
        /// The table-names tag is checked first, so a text containing both tags expands only over
        /// Tables, with the fluid tag left in each copy. Replace substitutes every occurrence of
        /// the tag. A text with neither tag is returned once.
        /// </summary>
        private static IEnumerable<string> GetCommands(string commandString)
        {
            if (commandString.Contains(CoreResourceStrings.TableNamesTag))
            {
                return Tables.Select(
                    tableName =>
                        {
                            string newCommandString =
                                commandString.Replace(
                                    CoreResourceStrings.TableNamesTag,
                                    tableName);
                            return newCommandString;
                        });
            }

            if (commandString.Contains(CoreResourceStrings.FluidTag))
            {
                return commandStringWithFluidTagsToReplace.Select(
                    fluidName =>
                        {
                            string newCommandString =
                                commandString.Replace(
                                    CoreResourceStrings.FluidTag,
                                    fluidName);
                            return newCommandString;
                        });
            }

            return Enumerable.Repeat(commandString, 1);
        }

    }
}
