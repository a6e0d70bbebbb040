using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using Velroren.Production.Ofm.SecurityProviderInterfaces;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Ofm.SecurityProviderShim
{
    /// <summary>
    /// Centralizes handling of password serialization for the different
    /// types of ofm file formats.  This class supplants the
    /// individual ofm file format serialization/deserialization helpers
    /// that were previously placed in individual BSAN, command line, and
    /// unit test projects.
    /// </summary>
    public static class OfmPasswordSerializationHelper
    {
        #region Constants

        /// <summary>
        /// Fixed string tag for the security connection element.
        /// </summary>
        public static string SecurityConnectionTag = "SecurityConnection";
        public static string DataSourcesTag = "DataSources";
        public static string PropertiesTag = "Properties";
        public static string PropertyTag = "Property";
        #endregion

        /// <summary>
        /// Reads connection details from an ofm file.  This is intended to
        /// read connection details from older (3.3.x, for example) ofm
        /// versions for conversion purposes.  The connection details
        /// extraction technique here will be the same technique used
        /// in the SPC's, since currently our file formats are backwards
        /// compatible.  Since the SPC's are envisioned as the primary
        /// consumers of this library, we'll extract the data in a way
        /// similar to what they are doing, but refined to the point
        /// where the constants for accessing the tags are all defined
        /// and centralized and isolated from easy tampering.
        /// </summary>
        /// <param name="filename">The full path to the ofm file to read</param>
        /// <returns>An observable collection of connection details</returns>
        public static ObservableCollection<IConnectionDetail> ReadConnectionFromOfmFile(
            string filename)
        {
            var myReturnCollection =
                new ObservableCollection<IConnectionDetail>();

            var root = XElement.Load(filename);

            // Since the namespaces are empty, no need to worry about them
            // unlike in command-line where namespaces are accessed.
            var dataSources =
                root
                    .Descendants(DataSourcesTag)
                    .Select(ds => ds)
                    .ToList();

            foreach (var props in dataSources
                .Select(dataSource => dataSource.Descendants(PropertiesTag)
                    .Select(props => props).ToList()))
            {
                foreach (var prop in props
                    .Select(eachProperty => eachProperty.Descendants(PropertyTag)
                        .Select(prop => prop).ToList()))
                {
                    var propChildElements = prop;
                    if (prop.Where(el => 
                        el.Attributes("Name").First().Value.ToLower() == "connectionname" 
                        && el.Value.ToLower() != string.Empty)
                        .Any())
                    {
                        // Then check name
                        if (prop.Where(el =>
                            el.Attributes("Name").First().Value.ToLower() == "connectiontype" 
                            && el.Value.ToLower().Equals("sqlserver"))
                            .Any())
                        {
                            var addedConnectionDetail =
                                 new OfmConnectionDetail();

                            // I've kind of defined our contract as sequential here,
                            // since we are only reading, and the ofm file
                            // that will be used with this class still has the
                            // connection detail items listed sequentially,
                            // so I feel it's worthwhile gaining a little
                            // performance with the IEnumerable<T>.
                            foreach (var propChildElement in
                                propChildElements)
                            {
                                var attributeValue =
                                    propChildElement.Attribute("Name")
                                        .Value.ToLower();
                                var elementValue =
                                    propChildElement.Value;

                                if (attributeValue.Equals("connectionname"))
                                {
                                    addedConnectionDetail.ConnectionName =
                                        elementValue;
                                }
                                else if (attributeValue.Equals("name"))
                                {
                                    addedConnectionDetail.ConnectionType =
                                       elementValue;
                                }
                                else if (attributeValue.Equals("servername"))
                                {
                                    addedConnectionDetail.ServerName =
                                       elementValue;
                                }
                                else if (attributeValue.Equals("username"))
                                {
                                    addedConnectionDetail.UserName =
                                       elementValue;
                                }
                            }

                            myReturnCollection.Add(addedConnectionDetail);
                        }
                    }
                }
            }

            return myReturnCollection;
        }

        /// <summary>
        /// Read an built/serialized ofm file and return list of connection details
        /// This is intended to be used by all shim wrappers to query and validate a specific connection detail
        /// </summary>
        /// <param name="filename">The full path to the ofm file.</param>
        /// <returns>The list of connection details, or null if none could be read.</returns>
        public static IList<IConnectionDetail> ReadSecurityPasswordFromOfmFile(string filename)
        {
            IList<IConnectionDetail> connectionDetails = null;

            try
            {
                var inValue = new byte[1024];
                using (var file = XmlReader.Create(filename))
                {
                    if (file.ReadToFollowing(SecurityConnectionTag))
                    {
                        var readItems = 0;
                        using (var stream = new MemoryStream())
                        {
                            while ((readItems = file.ReadElementContentAsBase64(inValue, 0, 1024)) > 0)
                            {
                                stream.Write(inValue, 0, readItems);
                            }

                            var formatter = new BinaryFormatter { Binder = new SecurityConnectionBinder() };
                            stream.Seek(0, SeekOrigin.Begin);
                            var deserialized = formatter.Deserialize(stream) as ISerializableSecurityConnection;

                            if (deserialized != null)
                            {
                                connectionDetails = deserialized.ToConnectionDetail();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return connectionDetails;
        }

        /// <summary>
        /// Lets only the security connection type be built from the file; any other type
        /// throws, so the file reads as holding no connection details.
        /// </summary>
        private sealed class SecurityConnectionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName != typeof(SerializableSecurityConnection).FullName)
                {
                    throw new SerializationException("Type is not allowed in a security connection: " + typeName);
                }
                return null;
            }
        }

        /// <summary>
        /// Write only the secure connections to an ofm file since this is intended to be used by all shim wrappers
        /// </summary>
        /// <param name="filename">The full path to the ofm file to write.</param>
        /// <param name="cd">The list of connection details.</param>
        /// <returns>True if the save was successful.</returns>
        public static bool WriteSecureConnectionToOfmFile(string filename, IList<IConnectionDetail> cd)
        {
            try
            {
                var serialized = new SerializableSecurityConnection(cd);
                string serializedString;

                using (var stream = new MemoryStream())
                {
                    var formatter = new BinaryFormatter();
                    stream.Seek(0, SeekOrigin.Begin);
                    formatter.Serialize(stream, serialized);
                    serializedString = Convert.ToBase64String(stream.ToArray());
                }

                if (string.IsNullOrEmpty(serializedString) == false)
                {
                    var root = XElement.Load(filename);
                    var elements = root.Descendants(SecurityConnectionTag)
                        .Select(ds => ds).ToList();

                    if (elements.Count > 0)
                    {
                        foreach (var element in elements)
                        {
                            element.ReplaceWith(new XElement(SecurityConnectionTag, serializedString));
                        }
                    }
                    else
                    {
                        root.Add(new XElement(SecurityConnectionTag, serializedString));
                    }

                    root.Save(filename);
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Converts a secure string into a plain string.
        /// </summary>
        /// <param name="secureString">The secure string to convert.</param>
        /// <returns>The plain text held by the secure string.</returns>
        public static string ToUnsecureString(this SecureString secureString)
        {
            if (secureString == null)
            {
                throw new ArgumentNullException(nameof(secureString));
            }

            var unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }

        /// <summary>
        /// Converts a plain string into a read-only secure string.
        /// </summary>
        /// <param name="unsecureString">The plain string to convert.</param>
        /// <returns>A read-only secure string holding the same characters.</returns>
        public static SecureString ToSecureString(this string unsecureString)
        {
            if (unsecureString == null)
            {
                throw new ArgumentNullException(nameof(unsecureString));
            }

            return unsecureString.Aggregate(new SecureString(), AppendCharacter, MakeReadOnly);
        }

        private static SecureString MakeReadOnly(SecureString secureString)
        {
            secureString.MakeReadOnly();
            return secureString;
        }

        private static SecureString AppendCharacter(SecureString secureString, char character)
        {
            secureString.AppendChar(character);
            return secureString;
        }
    }
}
