/*
 * Reads the interface types of .NET assemblies by reflection and serves them as metadata tables,
 * alongside a singleton ADO.NET provider factory. ParseConnection picks the Assembly entry of a
 * connection string, which names either one assembly file or a directory whose .dll files are all
 * read. Each table filler resolves that path again, loads the matching assemblies, walks their
 * interfaces and properties, and writes rows into one named table of a caller-supplied DataSet,
 * then returns that table's row count. Interfaces become entities named by GetTypeName, and scalar
 * properties become attributes. Properties of other non-native or collection types become links.
 * Each filler clears its table first, so the DataSet must already hold every table and column it
 * touches. GetMetaAttribute also reads META_LINK_ATTRIBUTE and fills it itself when that table is
 * empty.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Data;
	using global::System.Data.Common;
	using global::System.Diagnostics.CodeAnalysis;
	using global::System.IO;
	using global::System.Reflection;
    using global::System.Text.RegularExpressions;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

	using DBFramework = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	/// <summary>
	/// Provides a means of creating instances of the on-memory provider classes for a specified data source.
	/// </summary>
	[UsedByDog]
	[ExcludeFromCodeCoverage]
	public sealed class AssemblyClientFactory : DbProviderFactory
	{
		//
		// Public members
		//
		/// <summary>
		/// Gets the singleton instance of the AssemblyClientFactory class.
		/// </summary>
		public static AssemblyClientFactory Instance;
		
		//
		// Private members
		//

        const string interfaceStart = "IImpl";
        
        /// <summary>
        /// Private, so the only instance is the one the static constructor stores in Instance.
        /// </summary>
        private AssemblyClientFactory()
        {
		}

        /// <summary>
        /// Runs once before any static member is first used, so Instance is set before a caller can
        /// read it.
        /// </summary>
        static AssemblyClientFactory()
        {
			Instance = new AssemblyClientFactory();
		}
		
		//
		// Override base members
		//
		/// <summary>
		/// Returns a new instance of the provider's class that implements the <see cref="DbCommand"/> interface.
		/// </summary>
		/// <returns> A new <see cref="AssemblyCommand"/> object.</returns>
		public override DbCommand CreateCommand()
		{
			return new AssemblyCommand();
		}
		
		/// <summary>
		/// Command builders are not supported by this provider.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public override DbCommandBuilder CreateCommandBuilder()
		{
			throw new NotImplementedException("CreateCommandBuilder");
		}
		
		/// <summary>
		/// Returns a new instance of the provider's class that implements the <see cref="DbConnection"/> interface.
		/// </summary>
		/// <returns> A new <see cref="AssemblyConnection"/> object.</returns>
		public override DbConnection CreateConnection()
		{
			return new AssemblyConnection();
		}
		
		/// <summary>
		/// Returns a new instance of the provider's class that implements the <see cref="DbConnectionStringBuilder"/> interface.
		/// </summary>
		/// <returns> A new <see cref="AssemblyConnectionStringBuilder"/> object.</returns>
		public override DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			return new AssemblyConnectionStringBuilder();
		}
		
		/// <summary>
		/// Parameters are not supported by this provider.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public override DbParameter CreateParameter()
		{
			throw new NotImplementedException("CreateParameter");
		}

        /// <summary>
        /// Gets the meta entity.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
		public static Dictionary<string, PropertyInfo> GetMetaEntity(string connectionString)
		{
            // Keys are "InterfaceName.PropertyName" built from the raw Type.Name, so an interface
            // IImplPump with a property Rate gives "IImplPump.Rate", unlike the prefix-stripped
            // names written to the tables.
            Dictionary<string, PropertyInfo> path = new Dictionary<string, PropertyInfo>();
            string codeString = ParseConnection(connectionString);
            // The resolved path is split into a directory and a file-name pattern, which is either
            // one exact file name or *.dll, so GetFiles yields either that one assembly or every
            // .dll in the directory.
            string path1 = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path1);
            FileInfo[] info = dir1.GetFiles(file);   		                             
            foreach (FileInfo info1 in info)
            {
                Assembly assembly = Assembly.LoadFile(info1.FullName);
                foreach (Type type1 in assembly.GetTypes())
                {
                    // Only interface types are read; classes, structs and enums in the assembly
                    // add nothing to the map.
                    if (type1.IsInterface)
                    {
                        // GetProperties on an interface returns only the properties it declares
                        // itself, not those of the interfaces it extends, so an inherited member
                        // is keyed only under the interface that declares it.
                        foreach (PropertyInfo info2 in type1.GetProperties())
                        {
                            // Dictionary.Add throws ArgumentException on a repeated key, so two
                            // matched assemblies that both define an interface with the same
                            // simple name and property make the whole call fail.
                            path.Add(string.Format("{0}.{1}", type1.Name, info2.Name), info2);
                        }
                    }
                }
            }
            return path;
		}

        /// <summary>
        /// Removes one leading "IImpl" only: "IImplIImplX" becomes "IImplX", and a name without
        /// that prefix, such as "IPump", is returned unchanged.
        /// </summary>
        private static string RemoveInterfaceMark(string typeName)
        {
            if (typeName.StartsWith(interfaceStart))
            {
                return typeName.Substring(interfaceStart.Length);
            }
            return typeName;
        }

        /// <summary>
        /// Keeps the text after the last dot and then drops the prefix, so "Plant.Model.IImplValve"
        /// becomes "Valve". A name with no dot is used whole, because LastIndexOf gives -1 and the
        /// substring then starts at 0. Every filler derives ENTITY values through this, which is
        /// what lets rows in different tables refer to the same entity.
        /// </summary>
        public static string GetTypeName(string typeName)
        {
            return RemoveInterfaceMark(typeName.Substring(typeName.LastIndexOf(".") + 1));
        }
        public static string GetTypeName(Type type)
        {
            // Type.ToString gives the namespace-qualified name, which the string overload then
            // trims to the simple name.
            return GetTypeName(type.ToString());
        }

        /// <summary>
        /// Fills the META_ENTITY table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        public static int GetEntityHierarchy(string connectionString, DataSet dataSet)
        {
            // Same path resolution as GetMetaEntity; each filler repeats it and calls
            // Assembly.LoadFile again on every call.
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_ENTITY";
            // Clearing first makes the method repeatable, so a second call rebuilds the table
            // instead of appending duplicate rows. DataTableCollection returns null for an unknown
            // name, so the table must exist in the DataSet or this line throws.
            dataSet.Tables[tableName].Clear();            
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        DataRow row = dataSet.Tables[tableName].NewRow();

                        // This prefix-stripped simple name is the key that META_ATTRIBUTE,
                        // META_INDEX, META_LINK and the other tables use to point back at this
                        // row.
                        row["ENTITY"] = GetTypeName(t);
                        row["NAME"] = null;
                        // Interface types report a null BaseType, so for the rows written here
                        // PARENT is null. Inheritance between interfaces is recorded in
                        // META_ANCESTOR.
                        row["PARENT"] = (t.BaseType == typeof(object) || t.BaseType == null) ? (object)null : GetTypeName(t.BaseType) ;
                        row["ENTITY_TYPE"] = "Table";
                        row["DESCRIPTION"] = (GetCustomAttribute(t, "CustomAttributeAttribute", "Description") == null) ? string.Format("Interface {0} from assembly {1}", t.ToString(), fi.Name) : GetCustomAttribute(t, "CustomAttributeAttribute", "Description");
                        row["PASSTHROUGHATTRIBUTES"] = GetCustomAttribute(t, "CustomAttributeAttribute", "PassthroughAttributes");
                        // INSTANTIABLE becomes "1" when the interface carries an attribute whose
                        // name ends in AbstractClass, and "0" otherwise.
                        row["INSTANTIABLE"] = GetCustomAttribute(t, "Abstraction", "Abstract");
                        row["FINAL"] = "0";
                        row["PRIMARY_SUBMODEL"] = "Other";
                        row["ENTITY_SCOPE"] = "Project";
                        dataSet.Tables[tableName].Rows.Add(row);
                    }
                }
            }

            // The count covers all matched assemblies together, since the table was cleared once
            // before the loop.
            return dataSet.Tables["META_ENTITY"].Rows.Count;
        }

        /// <summary>
        /// Exactly the eight types that AssemblyTypeToDBType maps to SQL names. The link fillers
        /// treat a non-generic property of any other type, enums and decimal included, as a
        /// reference to another entity.
        /// </summary>
        private static bool IsNativeType(Type propertyType)
        {
            switch (propertyType.ToString())
            {                
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Double":
                case "System.Single":
                case "System.DateTime":
                case "System.String":
                case "System.Boolean":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Assembly Type To Meta Type
        /// </summary>
        /// <param name="propertyType"></param>
        private static string AssemblyTypeToDBType(Type propertyType)
        {
            // Matching is on the full type name, and Int16, Int32 and Int64 all collapse to
            // INTEGER. Any other type falls through with its full name, so a property of type
            // Plant.Model.IImplMotor gets the DB_TYPE "Plant.Model.IImplMotor".
            switch (propertyType.ToString())
            {
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                    return "INTEGER";
                case "System.Double":
                    return "DOUBLE PRECISION";
                case "System.Single":
                    return "REAL";
                case "System.DateTime":
                    return "DATETIME";
                case "System.String":
                    return "VARCHAR(MAX)";                
                case "System.Boolean":
                    return "BOOLEAN";
                default:
                    return propertyType.ToString();
            }
        }


        /// <summary>
        /// Reads argument type names out of Type.ToString text such as
        /// "System.Collections.Generic.List`1[Plant.Model.IImplBlade]". It yields only a value type
        /// for List and IList, and both a key and a value type for Dictionary and IDictionary.
        /// </summary>
        private static bool ParseGenericType(string typeString, out string keyType, out string valueType)
        {
            // Dictionary is the default pattern, so a generic type not caught by the prefix checks
            // below, such as a Nullable property, is tested against it and yields false. Here
            // [^,]+ splits the two arguments at the comma:
            // "Dictionary`2[System.String,System.Object]" gives keyType "System.String" and
            // valueType "System.Object", once the greedy value group gives back the closing
            // bracket.
            string format = @"System.Collections.Generic.Dictionary`2\[(?<keyType>([^,]{1,})),(?<valueType>([^,]{1,}))\]";
            if (typeString.StartsWith("System.Collections.Generic.IDictionary"))
            {
                format = @"System.Collections.Generic.IDictionary`2\[(?<keyType>([^,]{1,})),(?<valueType>([^,]{1,}))\]";
            }            
            if (typeString.StartsWith("System.Collections.Generic.List"))
            {
                // [^\]]+ stops at the first closing bracket, so "List`1[Plant.Model.IImplBlade]"
                // gives the valueType "Plant.Model.IImplBlade", which GetTypeName later turns into
                // "Blade".
                format = @"System.Collections.Generic.List`1\[(?<valueType>([^\]]{1,}))\]";                
                keyType = null;
            }
            if (typeString.StartsWith("System.Collections.Generic.IList"))
            {
                format = @"System.Collections.Generic.IList`1\[(?<valueType>([^\]]{1,}))\]";                
                keyType = null;
            }

            Regex regex = SafeRegex.Create(format, RegexOptions.IgnoreCase);

            Match match = regex.Match(typeString);

            if (match.Success)
            {
                // The list patterns have no keyType group, and reading an absent group yields an
                // empty Value, so a successful list match sets keyType to an empty string.
                keyType = match.Groups["keyType"].Value;
                valueType = match.Groups["valueType"].Value;

                return true;
            }
            else
            {
                // Both outputs are null on failure; callers act on the boolean result, not on
                // these values.
                keyType = null;
                valueType = null;               

                return false;
            }         
          }

        /// <summary>
        /// Picks one attribute family by Domain, matching each attribute on the property by the
        /// suffix of its ToString, which by default is the full type name. From every match it
        /// reads the property called Name by reflection. CustomAttributeAttribute yields the raw
        /// value, while the other four families yield wrapper text such as DisplayName("Flow").
        /// Several matches are joined with '|', and the result is an empty string, never null, when
        /// nothing matches.
        /// </summary>
        private static string GetCustomAttribute(PropertyInfo property, string Domain, string Name)
        {
            string Value = "";
            foreach (object attribute in property.GetCustomAttributes(false))
            {
                string tmp = "";
                if (Domain.Equals("CustomAttributeAttribute") && attribute.ToString().EndsWith("CustomAttributeAttribute"))
                {
                    // Convert.ToString turns a null property value into an empty string, which
                    // Append then skips.
                    tmp = Convert.ToString(attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }));
                }
                if (Domain.Equals("DisplayNameAttribute") && attribute.ToString().EndsWith("DisplayNameAttribute"))
                {
                    tmp = "DisplayName(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\")";
                }
                if (Domain.Equals("UnitMeasurementAttribute") && attribute.ToString().EndsWith("UnitMeasurementAttribute"))
                {
                    tmp = "UnitMeasurement(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\")";
                }
                if (Domain.Equals("RelationTypeAttribute") && attribute.ToString().EndsWith("RelationTypeAttribute"))
                {
                    tmp = "RelationType(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\")";
                }
                if (Domain.Equals("InverseOfAttribute") && attribute.ToString().EndsWith("InverseOfAttribute"))
                {
                    tmp = "InverseOf(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\")";
                }
                // An empty tmp, which includes every attribute outside the chosen family, leaves
                // Value unchanged. For example, two CustomAttributeAttribute values "a" and "b"
                // give "a|b".
                Value = Append(Value, tmp, "|");                                   
            }
            if (String.IsNullOrEmpty(Value))
            {
                return "";
            }
            else
            {
                return Value;
            }            
        }

        /// <summary>
        /// Type-level variant. For the CustomAttributeAttribute domain it returns the text from the
        /// first attribute whose name ends in CustomAttributeAttribute, DisplayNameAttribute or
        /// UnitMeasurementAttribute, reading the property called Name from it. The
        /// Abstraction/Abstract pair answers "1" or "0", and any other request, or no match, gives
        /// null. Unlike the property variant it never joins several matches.
        /// </summary>
        private static string GetCustomAttribute(Type type, string Domain, string Name)
        {
            if (Domain.Equals("CustomAttributeAttribute"))
            {
                foreach (object attribute in type.GetCustomAttributes(false))
                {
                    if (attribute.ToString().EndsWith("CustomAttributeAttribute"))
                    {
                        return Convert.ToString(attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }));
                    }
                    if (attribute.ToString().EndsWith("DisplayNameAttribute"))
                    {
                        return "DisplayName(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\"";
                    }
                    if (attribute.ToString().EndsWith("UnitMeasurementAttribute"))
                    {
                        return "UnitMeasurement(\"" + attribute.GetType().InvokeMember(Name, global::System.Reflection.BindingFlags.GetProperty, null, attribute, new object[] { }).ToString() + "\"";
                    }
                }
            }

            // Domain and Name must both match here; Abstraction with any other Name falls through
            // to null.
            if (Domain.Equals("Abstraction") && Name.Equals("Abstract"))
            {
                foreach (object attribute in type.GetCustomAttributes(false))
                {
                    if (attribute.ToString().EndsWith("AbstractClass"))
                    {
                        return "1";
                    }
                }
                return "0";                
            }
            return null;

        }

        /// <summary>
        /// Skips an empty addition and never adds a leading separator: ("", "x") gives "x", ("a",
        /// "") gives "a", and ("a", "x") with "|" gives "a|x".
        /// </summary>
        private static string Append(string original, string addition, string separator)
        {
            if (String.IsNullOrEmpty(addition))
            {
                return original;
            }
            else if (String.IsNullOrEmpty(original))
            {
                return addition;
            }
            else
            {
                return original + separator + addition;
            }
        }

        /// <summary>
        /// Fills the META_ATTRIBUTE table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        public static int GetMetaAttribute(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_ATTRIBUTE";
            // Same clear-then-fill contract as the other fillers, so link columns added by an
            // earlier call do not pile up.
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        // ATTRIBUTE_NR restarts at 1 for each interface and counts only rows
                        // actually written, so skipped generic properties leave no gaps. The link
                        // columns added further down continue the same counter.
                        int i = 1;
                        foreach (PropertyInfo p in t.GetProperties())
                        {
                            // Collection properties are not columns of this entity. They reach the
                            // element entity as a link column through META_LINK_ATTRIBUTE instead.
                            if (!p.PropertyType.IsGenericType)
                            {
                                DataRow row = dataSet.Tables[tableName].NewRow();

                                row["ENTITY"] = GetTypeName(t);

                                row["ATTRIBUTE_NR"] = i.ToString();

                                row["ATTRIBUTE"] = p.Name;
                                row["NAME"] = null;

                                row["DB_TYPE"] = AssemblyTypeToDBType(p.PropertyType);
                                row["DEFAULT_VALUE"] = null;
                                    

                                row["MANDATORY"] = "0";
                                row["PROPERTY"] = null;

                                row["VALUE_DOMAIN"] = "OTHER";

                                row["CHECK_CONSTRAINT"] = null;

                                row["IMPLEMENTATION_TECHNIQUE"] = "Column";
                                row["JOIN_RULE"] = null;

                                row["EVAL_METHOD"] = null;

                                row["HAND_DOWN"] = "0";

                                row["EXTENSION"] = null;

                                row["PRESERVE_UOM"] = "0";

                                row["CHANGEABLE"] = "2";

                                row["DESCRIPTION"] = (GetCustomAttribute(p, "CustomAttributeAttribute", "Description") == null) ? string.Format("Description for {0}.{1}", t.ToString(), p.Name) : GetCustomAttribute(p, "CustomAttributeAttribute", "Description");

                                row["MEASUREMENT"] = GetCustomAttribute(p, "CustomAttributeAttribute", "Measurement");
                                row["UNIT"] = GetCustomAttribute(p, "CustomAttributeAttribute", "DefaultUnit");

                                // PASSTHROUGHATTRIBUTES starts from the raw passthrough text, then
                                // has the DisplayName, UnitMeasurement and RelationType wrapper
                                // texts appended with '|', as in Key|DisplayName("Flow").
                                string attributes = GetCustomAttribute(p, "CustomAttributeAttribute", "PassthroughAttributes");
                                string display = null;
                                string unit = null;
                                string relation = null;
                                if (GetCustomAttribute(p, "DisplayNameAttribute", "DisplayName") != null)
                                {
                                    display = GetCustomAttribute(p, "DisplayNameAttribute", "DisplayName").ToString();
                                    attributes = Append(attributes, display, "|");
                                }
                                if (GetCustomAttribute(p, "UnitMeasurementAttribute", "UnitMeasurementName") != null)
                                {
                                    unit = GetCustomAttribute(p, "UnitMeasurementAttribute", "UnitMeasurementName").ToString();
                                    attributes = Append(attributes, unit, "|");
                                }
                                if (GetCustomAttribute(p, "RelationTypeAttribute", "DeletionType") != null)
                                {
                                    relation = GetCustomAttribute(p, "RelationTypeAttribute", "DeletionType").ToString();
                                    attributes = Append(attributes, relation, "|");
                                }
                                
                                row["PASSTHROUGHATTRIBUTES"] = attributes;
                                row["HANDWRITTEN"] = GetCustomAttribute(p, "CustomAttributeAttribute", "HandWritten");

                                dataSet.Tables[tableName].Rows.Add(row);
                                i++;
                            }
                        }

                        // Fills META_LINK_ATTRIBUTE from the same connection string when it is
                        // empty; that call clears and rebuilds it. A table that already has rows
                        // is used as it stands, even if it was built from other assemblies.
                        if (dataSet.Tables["META_LINK_ATTRIBUTE"].Rows.Count == 0)
                        {
                            GetMetaLinkAttribute(connectionString, dataSet);
                        }
                        // Each link row whose ENTITY is this interface adds a column named by
                        // SOURCE_ATTRIBUTE. If Pump holds a List<IImplBlade>, Blade gets Pump_Id;
                        // if Pump has an IImplMotor property, Pump gets Motor_Id.
                        foreach (DataRow r in dataSet.Tables["META_LINK_ATTRIBUTE"].Rows)
                        {
                            if (GetTypeName(t) == r["ENTITY"].ToString())
                            {
                                string namelink = r["SOURCE_ATTRIBUTE"].ToString();

                                // Skips the column when this entity already has an attribute of
                                // that name, such as a declared property called Motor_Id or a
                                // second link with the same source attribute.
                                DataRow[] rlink = dataSet.Tables[tableName].Select(string.Format("ENTITY='{0}' and ATTRIBUTE='{1}'", GetTypeName(t), namelink));

                                if (rlink.Length == 0)
                                {
                                    DataRow row = dataSet.Tables[tableName].NewRow();

                                    row["ENTITY"] = GetTypeName(t);

                                    // Continues the per-entity numbering: with two scalar columns
                                    // written above, the first added link column gets ATTRIBUTE_NR
                                    // 3.
                                    row["ATTRIBUTE_NR"] = i.ToString();

                                    row["ATTRIBUTE"] = namelink;
                                    row["NAME"] = null;

                                    // Link columns are always typed INTEGER, through typeof(int).
                                    row["DB_TYPE"] = AssemblyTypeToDBType(typeof(int));
                                    row["DESCRIPTION"] = string.Format("Description for Link {0}", r["LINK"]);
                                    row["DEFAULT_VALUE"] = null;

                                    row["MANDATORY"] = "0";
                                    row["PROPERTY"] = null;

                                    row["VALUE_DOMAIN"] = "OTHER";

                                    row["CHECK_CONSTRAINT"] = null;
                                    row["MEASUREMENT"] = null;
                                    row["UNIT"] = null;
                                    row["IMPLEMENTATION_TECHNIQUE"] = "Column";
                                    row["JOIN_RULE"] = null;

                                    row["EVAL_METHOD"] = null;

                                    row["HAND_DOWN"] = "0";

                                    row["EXTENSION"] = null;

                                    row["PRESERVE_UOM"] = "0";

                                    row["CHANGEABLE"] = "2";
                                    
                                    dataSet.Tables[tableName].Rows.Add(row);
                                    i++;
                                }
                            }
                        }
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Fills the META_INDEX table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        public static int GetMetaIndex(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_INDEX";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        // Each interface gets exactly one index row, number 0, flagged both unique
                        // and primary. GetMetaIndexColumn writes the matching column row under the
                        // same ENTITY and INDEX_NR.
                        DataRow row = dataSet.Tables[tableName].NewRow();
                        row["ENTITY"] = GetTypeName(t);
                        row["INDEX_NR"] = "0";
                        row["UNIQUE_KEY"] = "1";
                        row["PRIMARY_KEY"] = "1";
                        row["NATURAL_KEY"] = "0";
                        row["BITMAP"] = "0";
                        row["SUPPRESS"] = "0";
                        row["AUTO"] = "0";
                        dataSet.Tables[tableName].Rows.Add(row);
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Fills the META_INDEX_COLUMN table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaIndexColumn(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_INDEX_COLUMN";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        // Mirrors GetMetaIndex row for row, so both must read the same assemblies
                        // for each index to have its column.
                        DataRow row = dataSet.Tables[tableName].NewRow();
                        row["ENTITY"] = GetTypeName(t);
                        row["INDEX_NR"] = "0";
                        row["ATTRIBUTE_NR"] = "1";
                        // The key column is always named Id at ATTRIBUTE_NR 1, whether or not the
                        // interface declares such a property. The link rows in META_LINK_ATTRIBUTE
                        // point at this same Id as their TARGET_ATTRIBUTE.
                        row["ATTRIBUTE"] = "Id";
                        row["DESCENDING"] = "0";
                        dataSet.Tables[tableName].Rows.Add(row);
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Fills the META_ANCESTOR table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaAncestor(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_ANCESTOR";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    Type m_parentInterface = t;
                    if (m_parentInterface.GetInterfaces().Length > 0)
                    {
                        m_parentInterface = m_parentInterface.GetInterfaces()[0];
                    }
                    else
                    {
                        m_parentInterface = null;
                    }
                    // Only interfaces get descendant rows, and an interface that extends nothing
                    // writes none.
                    if (t.IsInterface)
                    {
                        // GetInterfaces returns all inherited interfaces flattened, in no
                        // guaranteed order, so one row is written for each of them. Every row
                        // gets DISTANCE "0".
                        foreach (Type m_ancestor in t.GetInterfaces())
                        {
                            DataRow row = dataSet.Tables[tableName].NewRow();
                            // Both codes go through GetTypeName, so they match the ENTITY values
                            // written to META_ENTITY.
                            row["DESCENDANT_CODE"] = GetTypeName(t);
                            row["DESCENDANT_TYPE"] = "Table";
                            row["ANCESTOR_CODE"] = GetTypeName(m_ancestor);
                            row["DISTANCE"] = "0";
                            dataSet.Tables[tableName].Rows.Add(row);
                        }
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Gets the meta dependents; none are provided.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaDependent(string connectionString, DataSet dataSet)
        {
            // Returns 0 without reading the connection string or the DataSet, so even an invalid
            // connection string does not throw here.
            return 0;
        }

        /// <summary>
        /// Gets the meta inverses; none are provided.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaInverse(string connectionString, DataSet dataSet)
        {
            return 0;
        }

        /// <summary>
        /// Fills the META_LINK table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaLink(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_LINK";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        
                        foreach (PropertyInfo p in t.GetProperties())
                        {
                            string link;
                            // For a collection property the owner is the parent: ENTITY is the
                            // element type and ENTITY_DOMAIN is the owning interface.
                            if (p.PropertyType.IsGenericType)
                            {
                                string keyType;
                                string valueType;                                
                                if (ParseGenericType(p.PropertyType.ToString(), out keyType, out valueType))
                                {
                                    link = GetTypeName(t);
                                    string entity = GetTypeName(valueType);

                                    //Check if collection link already exists

                                    DataRow[] rlink = dataSet.Tables[tableName].Select(string.Format("ENTITY='{0}' and LINK='{1}'", entity, link));

                                    // A row is written only when the Select above finds no row
                                    // with this ENTITY and LINK text.
                                    if (rlink.Length == 0)
                                    {
                                        DataRow row = dataSet.Tables[tableName].NewRow();
                                        row["ENTITY"] = entity;
                                        row["ATTRIBUTE_NR"] = "1";
                                        // string.Format ignores the unused {0} argument, so LINK
                                        // is "<owner>_<property>": Pump with a Blades list gives
                                        // "Pump_Blades".
                                        row["LINK"] = string.Format("{1}_{2}", entity, link, p.Name);
                                        row["DESCRIPTION"] = string.Format("Link between Parent {0} and child {1} ", link, entity);
                                        row["ENTITY_DOMAIN"] = link;
                                        row["MIN_CHILD"] = "0";
                                        row["MAX_CHILD"] = "-1";
                                        row["MAX_PARENT"] = "1";
                                        row["JOIN_RULE"] = null;
                                        // Holds the RelationType wrapper text such as
                                        // RelationType("X"), or an empty string when the property
                                        // has no such attribute.
                                        row["IMPLEMENTATION_TECHNIQUE"] = GetCustomAttribute(p, "RelationTypeAttribute", "DeletionType");
                                        row["MANDATORY"] = "0";                                        
                                        row["DISTANCE"] = "0";
                                        dataSet.Tables[tableName].Rows.Add(row);

                                    }
                                }

                            }
                            else
                            {
                                // A non-generic, non-native property points the other way: ENTITY
                                // is the owner and ENTITY_DOMAIN is the property's type. So
                                // Pump.Motor of type IImplMotor gives ENTITY "Pump" and LINK
                                // "Motor_Motor".
                                if (!IsNativeType(p.PropertyType))
                                {
                                    link = GetTypeName(p.PropertyType);
                                    string entity = GetTypeName(t);

                                    //Check if link already exists

                                    DataRow[] rlink = dataSet.Tables[tableName].Select(string.Format("ENTITY='{0}' and LINK='{1}'", entity, link));

                                    if (rlink.Length == 0)
                                    {
                                        DataRow row = dataSet.Tables[tableName].NewRow();
                                        row["ENTITY"] = entity;
                                        row["ATTRIBUTE_NR"] = "1";
                                        row["LINK"] = string.Format("{1}_{2}", GetTypeName(t), link, p.Name);
                                        row["DESCRIPTION"] = string.Format("Link between Parent {0} and child {1} ", link, entity);
                                        row["ENTITY_DOMAIN"] = link;
                                        row["MIN_CHILD"] = "0";
                                        row["MAX_CHILD"] = "-1";
                                        row["MAX_PARENT"] = "1";
                                        row["JOIN_RULE"] = null;
                                        row["IMPLEMENTATION_TECHNIQUE"] = GetCustomAttribute(p, "RelationTypeAttribute", "DeletionType");
                                        row["MANDATORY"] = "0";                                        
                                        row["DISTANCE"] = "0";
                                        dataSet.Tables[tableName].Rows.Add(row);

                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Gets the meta notifications; none are provided.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaNotify(string connectionString, DataSet dataSet)
        {
            // Like the other empty fillers, this returns 0 and leaves the DataSet untouched.
            return 0;
        }

        /// <summary>
        /// Fills the SDS_Account table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetAccountInfo(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "SDS_Account";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);

                // One identical fixed row is written for each matched assembly file, so a
                // directory with three .dll files yields three rows and a count of 3.
                DataRow row = dataSet.Tables[tableName].NewRow();
                row["ACCOUNT"] = "dd_0400";
                row["TYPE"] = "DD";
                row["DESCRIPTION"] = "Data Dictionary";
                row["Version"] = "1";
                row["Build"] = "0";
                dataSet.Tables[tableName].Rows.Add(row);
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Fills the META_FLAT_ATTRIBUTE table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaFlatAttribute(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_FLAT_ATTRIBUTE";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        int i = 1;
                        foreach (PropertyInfo p in t.GetProperties())
                        {
                            // Numbering and the skipping of generic properties match
                            // GetMetaAttribute, but no link columns are added, and each
                            // attribute's source is the entity itself at DISTANCE 0.
                            if (!p.PropertyType.IsGenericType)
                            {
                                DataRow row = dataSet.Tables[tableName].NewRow();
                                row["ENTITY"] = GetTypeName(t);
                                row["ENTITY_TYPE"] = "Table";                                
                                row["ATTRIBUTE_SOURCE"] = GetTypeName(t);
                                row["DISTANCE"] = "0";
                                row["ATTRIBUTE_NR"] = i.ToString();
                                row["ATTRIBUTE"] = p.Name;
                                row["DB_TYPE"] = AssemblyTypeToDBType(p.PropertyType);
                                // Always the generated text; attribute descriptions are not read
                                // here, unlike in GetMetaAttribute.
                                row["DESCRIPTION"] = string.Format("Description for {0}.{1}", t.ToString(), p.Name);                                                          
                                row["DEFAULT_VALUE"] = null;
                                row["MANDATORY"] = "0";
                                row["CHANGEABLE"] = "2";
                                row["PROPERTY"] = null;
                                row["VALUE_DOMAIN"] = "OTHER";
                                row["MEASUREMENT"] = null;
                                row["UNIT"] = null;
                                row["IMPLEMENTATION_TECHNIQUE"] = "Column";
                                row["JOIN_RULE"] = null;
                                row["EVAL_METHOD"] = null;
                                row["HAND_DOWN"] = "0";                                
                                row["PRESERVE_UOM"] = "0";
                                row["EXTENSION"] = null;
                                // Removes underscores and upper-cases the name, so "Flow_Rate"
                                // becomes "FLOWRATE".
                                row["SQUASHED_ATTRIBUTE"] = p.Name.Replace("_","").ToUpper();
                                dataSet.Tables[tableName].Rows.Add(row);
                                i++;
                            }
                        }
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Fills the META_LINK_ATTRIBUTE table.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="dataSet">The data set.</param>
        internal static int GetMetaLinkAttribute(string connectionString, DataSet dataSet)
        {
            string codeString = ParseConnection(connectionString);
            string path = Path.GetDirectoryName(codeString);
            string file = Path.GetFileName(codeString);
            DirectoryInfo dir1 = new DirectoryInfo(path);
            FileInfo[] info = dir1.GetFiles(file);
            string tableName = "META_LINK_ATTRIBUTE";
            dataSet.Tables[tableName].Clear();
            foreach (FileInfo fi in info)
            {
                Assembly m_assembly = Assembly.LoadFile(fi.FullName);
                foreach (Type t in m_assembly.GetTypes())
                {
                    if (t.IsInterface)
                    {
                        string link;

                        foreach (PropertyInfo p in t.GetProperties())
                        {

                            // Unlike GetMetaLink there is no duplicate check here, so each
                            // qualifying property adds its own row.
                            if (p.PropertyType.IsGenericType)
                            {
                                // Generic type
                                string keyType;
                                string valueType;
                                if (ParseGenericType(p.PropertyType.ToString(), out keyType, out valueType))
                                {
                                    link = GetTypeName(t);
                                    string entity = GetTypeName(valueType);

                                    DataRow row = dataSet.Tables[tableName].NewRow();
                                    row["ENTITY"] = entity;
                                    row["LINK"] = link;                                    
                                    // For a collection, the child entity gets a source column
                                    // named after its owner: Pump with a List<IImplBlade> gives
                                    // ENTITY Blade, LINK Pump and SOURCE_ATTRIBUTE Pump_Id.
                                    row["SOURCE_ATTRIBUTE"] = string.Format("{0}_Id", link);
                                    row["TARGET_ATTRIBUTE"] = "Id";
                                    
                                    dataSet.Tables[tableName].Rows.Add(row);
                                }
                            }
                            else
                            {
                                    if (!IsNativeType(p.PropertyType))
                                    {
                                        link = GetTypeName(p.PropertyType);
                                        string entity = GetTypeName(t);

                                        DataRow row = dataSet.Tables[tableName].NewRow();
                                        row["ENTITY"] = entity;
                                        row["LINK"] = link;
                                        // For a reference, the owner gets a column named after the
                                        // referenced type: Pump.Motor gives ENTITY Pump, LINK
                                        // Motor and SOURCE_ATTRIBUTE Motor_Id.
                                        row["SOURCE_ATTRIBUTE"] = string.Format("{0}_Id", link);
                                        row["TARGET_ATTRIBUTE"] = "Id";

                                        dataSet.Tables[tableName].Rows.Add(row);
                                    }
                            }
                        }
                    }
                    // This loop runs for every type in the assembly, classes included, and matches
                    // only properties of exactly Dictionary<string, object>. An interface with
                    // such a property therefore also gets a row from the generic branch above,
                    // with ENTITY "Object".
                    foreach (PropertyInfo p in t.GetProperties())
                    {
                        if (p.PropertyType == typeof(global::System.Collections.Generic.Dictionary<string, object>))
                        {                            
                            string link = GetTypeName(t);
                            // ENTITY here is the full generic type text rather than a GetTypeName
                            // result, and SOURCE_ATTRIBUTE is built from that same text.
                            string entity = p.PropertyType.ToString();

                            DataRow row = dataSet.Tables[tableName].NewRow();
                            row["ENTITY"] = entity;
                            row["LINK"] = link;
                            row["SOURCE_ATTRIBUTE"] = string.Format("{0}_Id", entity);
                            row["TARGET_ATTRIBUTE"] = "Id";
                            
                            dataSet.Tables[tableName].Rows.Add(row);
                        }
                    }
                }
            }

            return dataSet.Tables[tableName].Rows.Count;
        }

        /// <summary>
        /// Parses the connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        private static string ParseConnection(string connectionString)
        {
            if (connectionString == null)
                throw new ArgumentNullException("connectionString");

            // Entries are separated by ';' and split at their first '=', so a value may itself
            // contain '='. Entries without '=' are ignored, and keys are not trimmed, so "
            // Assembly=models" does not match.
            string[] args = connectionString.Split(';');
            foreach (string arg in args)
            {
                if (arg.Contains("="))
                {
                    string lhs = arg.Substring(0, arg.IndexOf('='));
                    string rhs = arg.Substring(arg.IndexOf('=') + 1);

                    // The key comparison ignores case, and the first Assembly entry that resolves
                    // to an existing file or to a directory with .dll files wins.
                    if (CaseInsensitiveComparer.Default.Compare(lhs, "Assembly") == 0)
                    {
                        if (File.Exists(rhs))
                        {
                            // An existing file is returned unchanged, so callers search its
                            // directory with its exact file name as the pattern.
                            return rhs;
                        }
                        // Directory.GetFiles throws if the value is neither an existing file nor
                        // an existing directory. A directory without .dll files falls through to
                        // the remaining entries.
                        if (Directory.GetFiles(rhs, "*.dll").Length > 0)
                        {
                            // Returns a wildcard path such as models\*.dll, which callers split
                            // into the directory and the *.dll pattern.
                            return Path.Combine(rhs, "*.dll");
                        }
                    }
                }
            }

            // Reached when no Assembly entry resolves, including a connection string with no such
            // key at all.
            throw new NotSupportedException("connectionString");
        }
    }
}
