/*
 * Wraps one database connection string in a DbConnectionStringBuilder and derives everything else
 * from it: the provider kind, whether ODBC rules apply, display names, the database file and
 * whether it can be written. Setting ConnectionString is the main path. It replaces the builder,
 * decrypts any password, rebuilds with ODBC rules when a Driver key is present, classifies the
 * provider and turns SQLite-over-ODBC into a System.Data.SQLite connection. It then raises
 * PropertyChanged for every derived property. Provider and IsOdbc are cached copies that must be
 * recomputed whenever the builder is replaced. Static Parse methods build instances from raw
 * strings or .kdb file paths, drop duplicates and reuse nicknames from recent connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Every derived property reads the private builder at the moment it is called, so values such
    /// as Writable and FileName reflect the file system and builder state at that time rather than
    /// a snapshot.
    /// </summary>
    public class DbConnectionInfo : INotifyPropertyChanged
    {
        #region Fields (and static fields)

        /// <summary>
        /// Shared instance from the default constructor: an empty builder, so IsEmpty is true and
        /// Provider is Unknown.
        /// </summary>
        public static readonly DbConnectionInfo Empty = new DbConnectionInfo();

        /// <summary>
        /// The nickname is held outside the builder, so it never appears in ConnectionString and
        /// IsEquivalentTo ignores it.
        /// </summary>
        private string _nickname;

        /// <summary>
        /// Canonical key names, also used as lookup keys into the alias table below.
        /// </summary>
        internal static readonly string PasswordKey = "Password";
        internal static readonly string UserIDKey = "User ID";

        /// <summary>
        /// Maps a canonical key to the spellings accepted for it; IsAliasOf uses it, so masking
        /// catches both "Password" and "pwd". The dictionary uses the default case-sensitive lookup
        /// on the canonical name.
        /// </summary>
        private static Dictionary<string, string[]> _cxnStringAliases = new Dictionary<string, string[]>()
        {
            { PasswordKey, new string[] { PasswordKey, "pwd" } },
            { UserIDKey, new string[] { UserIDKey, "uid" } }
        };

        /// <summary>
        /// Process-wide cache for SqlncliProvider; once set it is never probed again.
        /// </summary>
        private static string _sqlncliProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives a non-null but empty builder, so the getters see IsEmpty rather than a null
        /// builder.
        /// </summary>
        public DbConnectionInfo()
        {
            CxnStringBuilder = new DbConnectionStringBuilder();
            IsOdbc = false;
            Provider = DbProvider.Unknown;
        }

        /// <summary>
        /// Re-parses the other instance's connection string through the ConnectionString setter, so
        /// decryption, ODBC and provider detection all run again; the nickname is not copied, and a
        /// null argument throws NullReferenceException.
        /// </summary>
        public DbConnectionInfo(DbConnectionInfo cxnInfo)
        {
            ConnectionString = cxnInfo.ConnectionString;
        }

        /// <summary>
        /// Goes through the ConnectionString setter; if parsing throws, the setter swallows it,
        /// leaving a fresh empty builder and no notification.
        /// </summary>
        public DbConnectionInfo(string cxnString)
        {
            ConnectionString = cxnString;
        }

        /// <summary>
        /// Builds the builder from separate parts (each may be a bare value or "Key=Value"); the
        /// password is stored as given, without the decryption the ConnectionString setter applies.
        /// </summary>
        public DbConnectionInfo(string provider, string dataSource, string catalog, string user, string password)
        {
            CxnStringBuilder = GetConnectionStringBuilder(provider, dataSource, catalog, user, password);
            IsOdbc = IsOdbcCxn(CxnStringBuilder);
            Provider = GetProvider(CxnStringBuilder);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Two connections are equivalent when both builders exist, they hold the same keys and
        /// each value matches case-sensitively. The one exception is non-ODBC SQLite, where the two
        /// may differ only by the "Read Only" key.
        /// </summary>
        public bool IsEquivalentTo(DbConnectionInfo cxnInfo)
        {
            if ((CxnStringBuilder != null) && (cxnInfo.CxnStringBuilder != null))
            {
                var optionalKeys = new List<string>();

                // Key counts are compared first, so any extra or missing key fails fast unless it
                // is the single allowed "Read Only" difference.
                if (CxnStringBuilder.Keys.Count != cxnInfo.CxnStringBuilder.Keys.Count)
                {
                    // Example: this = {Provider, Data Source, Read Only=True}, other = {Provider,
                    // Data Source} on a writable file; counts 3 and 2 differ by one and Writable
                    // differs (false vs true), so "Read Only" becomes optional. Writable reads
                    // file attributes, so this check touches the disk.
                    if (DbProvider.SQLite == Provider && !IsOdbc && Math.Abs(CxnStringBuilder.Keys.Count - cxnInfo.CxnStringBuilder.Keys.Count) == 1 &&
                        Writable != cxnInfo.Writable)
                    {
                        optionalKeys.Add("Read Only");
                    }
                    else
                    {
                        return false;
                    }
                }

                // Only this instance's keys are walked; with equal counts, each key found in the
                // other proves the key sets match.
                foreach (string key in CxnStringBuilder.Keys)
                {
                    if (!cxnInfo.CxnStringBuilder.ContainsKey(key))
                    {
                        if (optionalKeys.Contains(key))
                        {
                            continue;
                        }
                        return false;
                    }

                    string thisArg = (string)CxnStringBuilder[key];
                    string thatArg = (string)cxnInfo.CxnStringBuilder[key];

                    // Values are cast to string and compared case-sensitively, so "Sales" and
                    // "sales" are not equivalent.
                    if (string.Compare(thisArg, thatArg, false) != 0)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the connection string with each named argument replaced by asterisks, plus the
        /// first key that is an alias of Password (for example "pwd"). Any exception yields an
        /// empty string.
        /// </summary>
        public string GetMaskedConnectionString(params string[] cxnArgs)
        {
            try
            {
                // A copy with the same ODBC rules is masked, so the real builder and its decrypted
                // password stay untouched.
                var maskedCxnBuilder = new DbConnectionStringBuilder(IsOdbc);
                maskedCxnBuilder.ConnectionString = ConnectionString;

                foreach (string cxnArg in cxnArgs)
                {
                    if (maskedCxnBuilder.ContainsKey(cxnArg))
                    {
                        maskedCxnBuilder[cxnArg] = "******";
                    }
                }

                // Only the first password alias found is masked; the loop stops there.
                foreach (string key in maskedCxnBuilder.Keys)
                {
                    if (IsAliasOf(PasswordKey, key))
                    {
                        maskedCxnBuilder[key] = "******";
                        break;
                    }
                }

                return maskedCxnBuilder.ConnectionString;
            }
            catch
            {
            }
            return string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Getter returns empty when no builder exists. The setter always starts from a new
        /// builder, so no keys from the previous connection survive. Any exception in the setter is
        /// swallowed and no change event is raised.
        /// </summary>
        internal string ConnectionString
        {
            get
            {
                if (CxnStringBuilder == null)
                {
                    return string.Empty;
                }
                return CxnStringBuilder.ConnectionString;
            }
            set
            {
                try
                {
                    CxnStringBuilder = new DbConnectionStringBuilder();
                    CxnStringBuilder.ConnectionString = value;

                    #region Handle encrypted passwords

                    object encryptedPasswordObj;
                    string passwordKey;

                    // TryGetParameter also returns the key spelling it matched, so the decrypted
                    // password is written back under that same key; empty passwords are left as
                    // they are.
                    if (CxnStringBuilder.TryGetParameter(PasswordKey, out encryptedPasswordObj, out passwordKey))
                    {
                        string password = (string)encryptedPasswordObj;
                        if (!string.IsNullOrEmpty(password))
                        {
                            password = PSDbConnection.DecryptPassword(password);
                            CxnStringBuilder[passwordKey] = password;
                        }
                    }

                    #endregion

                    // ADO.Net SQLite connection strings don't indicate ODBC
                    // ... but the absence of ODBC parameters does
                    IsOdbc = IsOdbcCxn(CxnStringBuilder);
                    // An ODBC connection is copied into a builder created with ODBC rules, so
                    // later output of ConnectionString follows ODBC formatting.
                    if (IsOdbc)
                    {
                        var cxnStringBuilder = new DbConnectionStringBuilder(IsOdbc);
                        foreach (string key in CxnStringBuilder.Keys)
                        {
                            cxnStringBuilder.Add(key, CxnStringBuilder[key]);
                        }
                        CxnStringBuilder = cxnStringBuilder;
                    }

                    Provider = GetProvider(CxnStringBuilder);

                    #region Switch SQLite via ODBC to System.Data.SQLite

                    // ConfigureForEntityAccess replaces the builder and raises its own
                    // notifications, so in this case listeners receive the full event set twice.
                    if (DbProvider.SQLite == Provider && IsOdbc)
                    {
                        ConfigureForEntityAccess();
                    }

                    #endregion

                    NotifyConnectionChanged();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Connection string for the underlying provider. The Provider and Driver keys are always
        /// removed. For non-ODBC SQLite, UNC data source paths get two extra leading backslashes.
        /// For Oracle, Initial Catalog and dbq are dropped. Everything else passes through
        /// unchanged, and an empty string is returned when there is no builder.
        /// </summary>
        internal string ProviderConnectionString
        {
            get
            {
                if (CxnStringBuilder != null)
                {
                    var providerCxnStringBuilder = new DbConnectionStringBuilder();
                    foreach (string cxnKey in CxnStringBuilder.Keys)
                    {
                        // Both comparisons ignore case, so "provider" or "DRIVER" are also
                        // stripped.
                        if ((string.Compare(cxnKey, "Provider", true) != 0) &&
                            (string.Compare(cxnKey, "Driver", true) != 0))
                        {
                            var cxnValue = CxnStringBuilder[cxnKey];
                            bool addArg = true;

                            // if the db is not an odbc datasource using SQLite
                            if (DbProvider.SQLite == Provider && !IsOdbc)
                            {
                                if (string.Compare(cxnKey, "Data Source", true) == 0)
                                {
                                    string filePath = cxnValue.ToString();
                                    // A rooted path such as "C:\db\a.kdb" gives a non-UNC file Uri
                                    // and is kept; "\\srv\share\a.kdb" is UNC and becomes
                                    // "\\\\srv\share\a.kdb".
                                    if (Path.IsPathRooted(filePath) && (new Uri(filePath).IsUnc))
                                    {
                                        // prepend network path with double backslashes
                                        cxnValue = "\\\\" + filePath;
                                    }
                                }
                            }
                            else if (DbProvider.Oracle == Provider)
                            {
                                // For Oracle the else branch is reached only when the SQLite
                                // condition is false, so SQLite-over-ODBC values pass through
                                // untouched.
                                if ((string.Compare(cxnKey, "Initial Catalog", true) == 0)
                                    || (string.Compare(cxnKey, "dbq", true) == 0))
                                {
                                    addArg = false; // this argument isn't accepted by OLE DB
                                }
                            }

                            if (addArg)
                            {
                                providerCxnStringBuilder.Add(cxnKey, cxnValue);
                            }
                        }
                    }

                    return providerCxnStringBuilder.ConnectionString;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a new instance whose database part is newCatalog. For SQLite that is the Data
        /// Source or Database value; for other providers it is Initial Catalog or dbq. If none of
        /// those keys exists, nothing is added and the result points at the same database. The
        /// nickname is not carried over, and without a builder the result is an empty instance.
        /// </summary>
        internal DbConnectionInfo ChangeCatalog(string newCatalog)
        {
            if (CxnStringBuilder != null)
            {
                var newCxnBuilder = new DbConnectionStringBuilder();

                foreach (string cxnKey in CxnStringBuilder.Keys)
                {
                    object cxnValue = CxnStringBuilder[cxnKey];

                    // SQLite applies the same UNC doubling as ProviderConnectionString, but here
                    // to the new path and for ODBC connections too.
                    if (DbProvider.SQLite == Provider)
                    {
                        // if file path is a network path, prepend with double backslashes
                        if ((string.Compare(cxnKey, "Data Source", true) == 0) || (string.Compare(cxnKey, "Database", true) == 0))
                        {
                            cxnValue = newCatalog;
                            if (Path.IsPathRooted(newCatalog) && (new Uri(newCatalog).IsUnc))
                            {
                                cxnValue = "\\\\" + newCatalog;
                            }
                        }
                    }
                    else
                    {
                        if ((string.Compare(cxnKey, "Initial Catalog", true) == 0)
                            || (string.Compare(cxnKey, "dbq", true) == 0))
                        {
                            cxnValue = newCatalog;
                        }
                    }

                    newCxnBuilder.Add(cxnKey, cxnValue);
                }

                // Built through the string constructor, so the new instance goes through the full
                // ConnectionString setter path.
                return new DbConnectionInfo(newCxnBuilder.ConnectionString);
            }
            return new DbConnectionInfo();
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Uses FullName, falling back to the type name only if FullName is empty, which happens
        /// when FullName caught an exception.
        /// </summary>
        public override string ToString()
        {
            string fullName = FullName;
            if (string.IsNullOrEmpty(fullName))
            {
                return base.ToString();
            }
            return fullName;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Almost every public property is derived from the builder, so one connection change
        /// announces all of them by name. A renamed or newly added derived property must be updated
        /// in this list by hand.
        /// </summary>
        private void NotifyConnectionChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ConnectionString"));
                PropertyChanged(this, new PropertyChangedEventArgs("ProviderConnectionString"));

                PropertyChanged(this, new PropertyChangedEventArgs("IsEmpty"));
                PropertyChanged(this, new PropertyChangedEventArgs("Provider"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsOdbc"));
                PropertyChanged(this, new PropertyChangedEventArgs("Writable"));
                PropertyChanged(this, new PropertyChangedEventArgs("TargetsWritableFile"));

                PropertyChanged(this, new PropertyChangedEventArgs("DisplayName"));
                PropertyChanged(this, new PropertyChangedEventArgs("FullDisplayName"));
                PropertyChanged(this, new PropertyChangedEventArgs("FullName"));

                PropertyChanged(this, new PropertyChangedEventArgs("Nickname"));
                PropertyChanged(this, new PropertyChangedEventArgs("Server"));
                PropertyChanged(this, new PropertyChangedEventArgs("Catalog"));
                PropertyChanged(this, new PropertyChangedEventArgs("WritesToFile"));
                PropertyChanged(this, new PropertyChangedEventArgs("FileName"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanAccessEntities"));
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// True both for a null builder and for an empty one, as after the default constructor or a
        /// failed parse.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(ConnectionString);
            }
        }

        public DbProvider Provider { get; private set; }

        public bool IsOdbc { get; private set; }

        /// <summary>
        /// Getter: empty means false. For non-ODBC SQLite with "Read Only" parsing to true the
        /// result is false. For Jet and SQLite the result depends on the file existing without the
        /// ReadOnly attribute. Any other provider is reported writable. Setter: validates, then
        /// only non-ODBC SQLite actually records the choice in the builder.
        /// </summary>
        public bool Writable
        {
            get
            {
                if (IsEmpty) return false;

                // Only a "Read Only" value that parses as true returns here; "False", an
                // unparsable value or a missing key fall through to the file check.
                if (DbProvider.SQLite == Provider && !IsOdbc)
                {
                    object readOnlyObj;
                    bool readOnly;

                    if (CxnStringBuilder.TryGetValue("Read Only", out readOnlyObj) &&
                        (readOnlyObj != null) &&
                        bool.TryParse(readOnlyObj.ToString(), out readOnly) &&
                        readOnly)
                    {
                        return !readOnly;
                    }
                }

                // A missing file, or any I/O or permission exception, leaves canWrite false.
                if (WritesToFile)
                {
                    bool canWrite = false;

                    try
                    {
                        string fileName = FileName;
                        if (File.Exists(fileName))
                        {
                            canWrite = !((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
                        }
                    }
                    catch
                    {
                    }

                    return canWrite;
                }

                return true;
            }
            set
            {
                // Comparing with Writable runs the full getter, including file checks, so setting
                // the current value does nothing.
                if (IsEmpty || value == Writable)
                {
                    return;
                }

                // Making a file-based connection writable requires an existing file without the
                // ReadOnly attribute; otherwise a general Exception is thrown and the builder is
                // unchanged.
                if (value && WritesToFile)
                {
                    bool canWrite = false;

                    try
                    {
                        string fileName = FileName;
                        if (File.Exists(fileName))
                        {
                            canWrite = !((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
                        }
                    }
                    catch
                    {
                    }

                    if (!canWrite)
                    {
                        throw new Exception("The specified database file does not exist or is not writable.");
                    }
                }

                // For Jet, ODBC and server providers nothing further happens: the builder is not
                // changed and no event is raised.
                if (DbProvider.SQLite == Provider && !IsOdbc)
                {
                    if (value) // make writable
                    {
                        if (CxnStringBuilder.ContainsKey("Read Only"))
                        {
                            CxnStringBuilder.Remove("Read Only");

                            NotifyConnectionChanged();
                        }
                    }
                    else // make read-only
                    {
                        if (!CxnStringBuilder.ContainsKey("Read Only"))
                        {
                            CxnStringBuilder.Add("Read Only", "True");
                        }
                        else
                        {
                            CxnStringBuilder["Read Only"] = "True";
                        }

                        NotifyConnectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Writable, this ignores any "Read Only" key and checks only the file on disk;
        /// non-file providers are always false.
        /// </summary>
        public bool TargetsWritableFile
        {
            get
            {
                if (WritesToFile)
                {
                    bool canWrite = false;

                    try
                    {
                        string fileName = FileName;
                        if (File.Exists(fileName))
                        {
                            canWrite = !((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
                        }
                    }
                    catch
                    {
                    }

                    return canWrite;
                }
                return false;
            }
        }

        /// <summary>
        /// Tries the nickname first, then the bare file name for file-based providers (for example
        /// "C:\dbs\app.kdb" gives "app.kdb"), then ToString. Any exception yields "Not Specified".
        /// </summary>
        public string DisplayName
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Nickname))
                    {
                        return Nickname;
                    }

                    // for JetSql and SQLite, return the db file name without the path

                    if (WritesToFile)
                    {
                        object fileName;
                        // TryGetValue leaves fileName null when "Data Source" is missing, so the
                        // "Database" lookup decides; a non-string value becomes null and is
                        // skipped.
                        if (CxnStringBuilder.TryGetValue("Data Source", out fileName) ||
                            CxnStringBuilder.TryGetValue("Database", out fileName))
                        {
                            string value = fileName as string;
                            if (!string.IsNullOrEmpty(value))
                            {
                                return Path.GetFileName(value);
                            }
                        }
                    }

                    return ToString();
                }
                catch
                {
                }
                return "Not Specified";
            }
        }

        /// <summary>
        /// Combines nickname and ToString. Example: nickname "Prod" and FullName "db01\Sales (sa)"
        /// give "Prod (db01\Sales (sa))"; without a nickname only FullName is returned.
        /// </summary>
        public string FullDisplayName
        {
            get
            {
                try
                {
                    bool hasNick = false;
                    var name = new StringBuilder();

                    if (!string.IsNullOrEmpty(Nickname))
                    {
                        name.Append(Nickname);
                        hasNick = true;
                    }

                    string value = ToString();
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (hasNick)
                        {
                            name.Append(" (");
                        }

                        name.Append(value);

                        if (hasNick)
                        {
                            name.Append(")");
                        }
                    }

                    return name.ToString();
                }
                catch
                {
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds "server\database (user)". It returns "Not Specified" when the connection is empty
        /// or has no server value, and the bare path for file-based providers. Any exception yields
        /// an empty string.
        /// </summary>
        public string FullName
        {
            get
            {
                try
                {
                    if (IsEmpty)
                    {
                        return "Not Specified";
                    }

                    #region Retrieve core connection values, return if not available

                    string server;
                    object dataSource;
                    if (CxnStringBuilder.TryGetValue("Data Source", out dataSource) ||
                        CxnStringBuilder.TryGetValue("Server", out dataSource) ||
                        CxnStringBuilder.TryGetValue("Database", out dataSource))
                    {
                        server = dataSource as string;
                    }
                    else
                    {
                        server = string.Empty;
                    }

                    if (string.IsNullOrEmpty(server))
                    {
                        return "Not Specified";
                    }

                    // Jet and SQLite stop here, so their full name is the file path.
                    if (ProviderWritesToFile(Provider))
                    {
                        return server;
                    }

                    string database;
                    object catalog;
                    // The first present key wins, in the order shown; a non-string value becomes
                    // null and is treated as no database.
                    if (CxnStringBuilder.TryGetValue("Initial Catalog", out catalog) ||
                        CxnStringBuilder.TryGetValue("dbq", out catalog) || // OLE DB (e.g. MSJetOLEDB40, MSDORA)
                        CxnStringBuilder.TryGetValue("Database", out catalog) ||
                        CxnStringBuilder.TryGetValue("db", out catalog))
                    {
                        database = catalog as string;
                    }
                    else
                    {
                        database = string.Empty;
                    }

                    string name = string.Empty;
                    string slash;

                    if (string.IsNullOrEmpty(database))
                    {
                        name = server;
                    }
                    else
                    {
                        // A server containing "/" keeps that separator, so "host/xe" with catalog
                        // "HR" gives "host/xe/HR"; otherwise a backslash is used, so "db01" and
                        // "Sales" give "db01\Sales".
                        slash = server.Contains("/") ? "/" : "\\";
                        name = server + slash + database;
                    }

                    #endregion

                    #region Append username if any

                    // Falls back to the Integrated Security value, so "Data Source=db01;Initial
                    // Catalog=Sales;Integrated Security=SSPI" yields "db01\Sales (SSPI)".
                    string userName = this[UserIDKey];

                    if (string.IsNullOrEmpty(userName))
                    {
                        userName = this["Integrated Security"];
                    }

                    if (!string.IsNullOrEmpty(userName))
                    {
                        return name + " (" + userName + ")";
                    }

                    #endregion

                    return name;
                }
                catch
                {
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only the three name properties that read the nickname are announced, not the full
        /// connection event set.
        /// </summary>
        public string Nickname
        {
            get { return _nickname; }
            set
            {
                _nickname = value;

                NotifyPropertyChanged("Nickname");
                NotifyPropertyChanged("DisplayName");
                NotifyPropertyChanged("FullDisplayName");
            }
        }

        /// <summary>
        /// For file-based providers the host comes from FileFunctions.GetHost on the file path.
        /// Otherwise it is the first of Data Source, Server or Database. The result is empty when
        /// there is no builder and null when the value is not a string.
        /// </summary>
        public string Server
        {
            get
            {
                string server = string.Empty;

                if (WritesToFile)
                {
                    server = FileFunctions.GetHost(FileName);
                }
                else if (CxnStringBuilder != null)
                {
                    object dataSource;
                    if (CxnStringBuilder.TryGetValue("Data Source", out dataSource) ||
                        CxnStringBuilder.TryGetValue("Server", out dataSource) ||
                        CxnStringBuilder.TryGetValue("Database", out dataSource))
                    {
                        server = dataSource as string;
                    }
                }

                return server;
            }
        }

        /// <summary>
        /// Reads only Initial Catalog or dbq, unlike FullName, which also checks Database and db.
        /// </summary>
        public string Catalog
        {
            get
            {
                string database = string.Empty;

                if (CxnStringBuilder != null)
                {
                    object catalog;
                    if (CxnStringBuilder.TryGetValue("Initial Catalog", out catalog) ||
                        CxnStringBuilder.TryGetValue("dbq", out catalog))
                    {
                        database = catalog as string;
                    }
                }

                return database;
            }
        }

        /// <summary>
        /// Jet and SQLite count as file-based; see ProviderWritesToFile.
        /// </summary>
        public bool WritesToFile
        {
            get
            {
                return ProviderWritesToFile(Provider);
            }
        }

        /// <summary>
        /// Getter returns the Data Source or Database value for file-based providers and empty
        /// otherwise, including when the cast fails. The setter overwrites only whichever of those
        /// two keys already exists; if neither exists, or the provider is not file-based, it
        /// changes nothing and raises no event.
        /// </summary>
        public string FileName
        {
            get
            {
                try
                {
                    if (WritesToFile)
                    {
                        object name;
                        if (CxnStringBuilder.TryGetValue("Data Source", out name) ||
                            CxnStringBuilder.TryGetValue("Database", out name))
                        {
                            return (string)name;
                        }
                    }
                }
                catch
                {
                }
                return string.Empty;
            }
            set
            {
                try
                {
                    if (WritesToFile)
                    {
                        if (CxnStringBuilder.ContainsKey("Data Source"))
                        {
                            CxnStringBuilder["Data Source"] = value;
                            NotifyConnectionChanged();
                        }
                        else if (CxnStringBuilder.ContainsKey("Database"))
                        {
                            CxnStringBuilder["Database"] = value;
                            NotifyConnectionChanged();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// False only for SQLite over ODBC, which is exactly the case ConfigureForEntityAccess
        /// converts.
        /// </summary>
        public bool CanAccessEntities
        {
            get
            {
                if (Provider == DbProvider.SQLite && IsOdbc)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Only SQLite-over-ODBC connections are converted; anything else is left untouched. The
        /// result keeps just the ODBC "Database" path.
        /// </summary>
        public void ConfigureForEntityAccess()
        {
            if (Provider == DbProvider.SQLite && IsOdbc)
            {
                // The new builder has only Provider=System.Data.SQLite, Data Source and "Read
                // Only=True". User, password and other options are dropped, and the converted
                // connection starts read-only. An empty Database value gives an empty builder and
                // an Unknown provider.
                CxnStringBuilder = GetConnectionStringBuilder("System.Data.SQLite", this["Database"], null, null, null);
                IsOdbc = IsOdbcCxn(CxnStringBuilder);
                Provider = GetProvider(CxnStringBuilder);
                NotifyConnectionChanged();
            }
        }

        /// <summary>
        /// Gets the value for the specified key in the connection string, if the key exists.
        /// Returns an empty string if the key could not be found.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public string this[string keyword]
        {
            // The value comes from the TryGetParameter helper rather than a plain indexer, and a
            // null builder also gives an empty string.
            get
            {
                object value;
                if (CxnStringBuilder != null &&
                    CxnStringBuilder.TryGetParameter(keyword, out value) &&
                    (value != null))
                {
                    return value.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The single piece of connection state. The ConnectionString setter, the four-argument
        /// constructor and ConfigureForEntityAccess replace it, while the Writable and FileName
        /// setters change it in place.
        /// </summary>
        private DbConnectionStringBuilder CxnStringBuilder { get; set; }

        #region Components

        /// <summary>
        /// Each argument may be a bare value or "Key=Value", in which case the given key replaces
        /// the default one. An empty data source or provider gives an empty builder, and any
        /// exception returns null.
        /// </summary>
        private static DbConnectionStringBuilder GetConnectionStringBuilder(
            string provider, string dataSource, string catalog, string user, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(dataSource))
                {
                    return new DbConnectionStringBuilder();
                }

                // provider

                string providerKey;
                // "Driver={X}" keeps the Driver key and marks the builder as ODBC; a bare
                // "System.Data.SQLite" keeps the default key "Provider".
                if (!ExtractArgNameValue("Provider", provider, out providerKey, out provider))
                {
                    return new DbConnectionStringBuilder();
                }

                DbProvider dbProvider = ParseProvider(provider);
                bool isSQLite = (DbProvider.SQLite == dbProvider);
                // A provider given under a non-Driver key still counts as ODBC when its name
                // contains "ODBC" past the first character. Example: "SQLite3 ODBC Driver"
                // switches the key to Driver and the data source key to Database.
                bool isOdbc = (string.Compare(providerKey, "Driver") == 0);

                if (!isOdbc)
                {
                    isOdbc = IsOdbcCxn(provider);
                    if (isOdbc)
                    {
                        providerKey = "Driver";
                    }
                }

                var cxnStringBuilder = new DbConnectionStringBuilder(isOdbc);
                cxnStringBuilder.Add(providerKey, provider);

                // dataSource

                string dataSourceKey = "Data Source";

                // SQLite ODBC data sources take the file path as 'Database'

                if (isSQLite && isOdbc)
                {
                    dataSourceKey = "Database";
                }

                bool arePartsSpecified = false;
                // For file-based providers a valid file name is used whole as the value, without
                // looking for a "Key=Value" form.
                if (ProviderWritesToFile(dbProvider))
                {
                    arePartsSpecified = FileFunctions.IsValidFileName(dataSource);
                }

                if (!arePartsSpecified)
                {
                    arePartsSpecified = ExtractArgNameValue(dataSourceKey, dataSource, out dataSourceKey, out dataSource);
                }

                if (arePartsSpecified)
                {
                    cxnStringBuilder.Add(dataSourceKey, dataSource);
                }

                // catalog

                if (isSQLite)
                {
                    // SQLite never receives catalog, user or password keys; the non-ODBC form
                    // starts read-only.
                    if (!isOdbc)
                    {
                        cxnStringBuilder.Add("Read Only", "True");
                    }
                }
                else
                {
                    string catalogKey;
                    if (ExtractArgNameValue("Initial Catalog", catalog, out catalogKey, out catalog))
                    {
                        cxnStringBuilder.Add(catalogKey, catalog);
                    }

                    // user name and password

                    string userKey;
                    // A password is added only together with a user name. With no user, every
                    // provider except Jet gets "Integrated Security=SSPI".
                    if (ExtractArgNameValue(UserIDKey, user, out userKey, out user))
                    {
                        cxnStringBuilder.Add(userKey, user);
                        if (!string.IsNullOrEmpty(password))
                        {
                            cxnStringBuilder.Add(PasswordKey, password);
                        }
                    }
                    else if (DbProvider.Jet != dbProvider)
                    {
                        cxnStringBuilder.Add("Integrated Security", "SSPI");
                    }
                }

                return cxnStringBuilder;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// An existing file path becomes a SQLite connection only when its extension is .kdb; any
        /// other existing file returns null. Any other string is treated as a connection string and
        /// converted for entity access.
        /// </summary>
        public static DbConnectionInfo Parse(string cxnString)
        {
            DbConnectionInfo cxnInfo = null;

            // The existence test runs on the raw string; the quotes are trimmed only afterwards
            // for the full-path step.
            if (File.Exists(cxnString))
            {
                var filePath = cxnString.Trim('"');
                filePath = Path.GetFullPath(filePath);

                if (Path.GetExtension(filePath).Equals(".kdb", StringComparison.InvariantCultureIgnoreCase))
                {
                    cxnInfo = new DbConnectionInfo("System.Data.SQLite", filePath, null, null, null);
                }
            }
            else
            {
                cxnInfo = new DbConnectionInfo(cxnString);
                cxnInfo.ConfigureForEntityAccess();
            }

            return cxnInfo;
        }

        /// <summary>
        /// Parses each string and keeps results that have a known provider, an existing file where
        /// one applies, and no equivalent already kept. Each kept result takes its nickname from
        /// the first equivalent recent or default connection that has one. This is an iterator, so
        /// no parsing happens until enumeration begins, and every string is parsed before the first
        /// result is yielded.
        /// </summary>
        public static IEnumerable<DbConnectionInfo> Parse(IEnumerable<string> cxnStrings)
        {
            // first try to match parsed connections with defaults and recents

            var matchCxns = PSDbConnection.GetRecentConnections().Union(new DbConnectionInfo[]
            {
                PSDbConnection.DefaultConnection
            }).ToArray();

            var parsedCxns = new List<DbConnectionInfo>();

            foreach (string cxnString in cxnStrings)
            {
                var cxnInfo = Parse(cxnString);

                // Duplicates are detected with IsEquivalentTo, so the same connection written with
                // different key order appears once.
                if (!IsNullOrUnknown(cxnInfo) && (parsedCxns.FindIndex(d => d.IsEquivalentTo(cxnInfo)) < 0))
                {
                    // When no recent or default connection matches, FirstOrDefault assigns a null
                    // nickname.
                    cxnInfo.Nickname = matchCxns.Where(c => !IsNullOrUnknown(c) && !string.IsNullOrEmpty(c.Nickname) && c.IsEquivalentTo(cxnInfo)).Select(c => c.Nickname).FirstOrDefault();
                    parsedCxns.Add(cxnInfo);
                }
            }

            // With nothing usable parsed, the default connection is returned alone, so the
            // sequence is never empty.
            if (parsedCxns.Count == 0) parsedCxns.Add(PSDbConnection.DefaultConnection);

            foreach (var cxnInfo in parsedCxns)
            {
                yield return cxnInfo;
            }
        }

        /// <summary>
        /// Maps a provider or driver name to a DbProvider by checking its text in a fixed order.
        /// SQLite is checked first, then Jet, Oracle, SQL Server, PostgreSQL and MySQL/MariaDB.
        /// Empty, unmatched or failing input gives Unknown.
        /// </summary>
        public static DbProvider ParseProvider(string provider)
        {
            try
            {
                if (string.IsNullOrEmpty(provider))
                {
                    return DbProvider.Unknown;
                }

                // Surrounding braces, as in ODBC driver names, are stripped first, so "{SQLite3
                // ODBC Driver}" is tested as "SQLite3 ODBC Driver" and maps to SQLite.
                if (provider.StartsWith("{") && provider.EndsWith("}"))
                {
                    provider = provider.Substring(1, provider.Length - 2);
                }

                // A name starting with "SQLite" counts as SQLite only when it also contains "ODBC
                // Driver"; otherwise only the two exact ADO.NET names match.
                if (provider.EqualsCaseInsensitive("System.Data.SQLite") ||
                    provider.EqualsCaseInsensitive("SQLite ADO.Net") ||
                    (provider.StartsWithCaseInsensitive("SQLite") &&
                     provider.ContainsCaseInsensitive("ODBC Driver")))
                {
                    return DbProvider.SQLite;
                }

                if (provider.StartsWithCaseInsensitive("Microsoft.Jet.OLEDB"))
                {
                    return DbProvider.Jet;
                }

                if (provider.StartsWithCaseInsensitive("OraOLEDB.Oracle") ||
                    provider.StartsWithCaseInsensitive("MSDAORA"))
                {
                    return DbProvider.Oracle;
                }

                if (provider.StartsWithCaseInsensitive("SQLNCLI") ||
                    provider.StartsWithCaseInsensitive("SQLOLEDB") ||
                    provider.StartsWithCaseInsensitive("SQL Native Client"))
                {
                    return DbProvider.SqlServer;
                }

                if (provider.ContainsCaseInsensitive("PostgreSQL"))
                {
                    return DbProvider.PostgreSQL;
                }

                if (provider.ContainsCaseInsensitive("MySQL") ||
                    provider.ContainsCaseInsensitive("MariaDB"))
                {
                    return DbProvider.MySQL;
                }
            }
            catch
            {
            }
            return DbProvider.Unknown;
        }

        /// <summary>
        /// Reads "Provider" before "Driver"; a non-string value, a missing key or a null builder
        /// (caught) all give Unknown.
        /// </summary>
        public static DbProvider GetProvider(DbConnectionStringBuilder cxnStringBuilder)
        {
            try
            {
                object provider = null;
                if (cxnStringBuilder.TryGetValue("Provider", out provider) ||
                    cxnStringBuilder.TryGetValue("Driver", out provider))
                {
                    return ParseProvider(provider as string);
                }
            }
            catch
            {
            }
            return DbProvider.Unknown;
        }

        /// <summary>
        /// The test behind WritesToFile; for these providers the Data Source or Database value is
        /// treated as a file path.
        /// </summary>
        public static bool ProviderWritesToFile(DbProvider provider)
        {
            return (DbProvider.Jet == provider || DbProvider.SQLite == provider);
        }

        public static bool IsNullOrEmpty(DbConnectionInfo cxnInfo)
        {
            return ((cxnInfo == null) || cxnInfo.IsEmpty);
        }

        /// <summary>
        /// Also treats a file-based connection whose file does not exist as unknown, so each call
        /// checks the disk.
        /// </summary>
        public static bool IsNullOrUnknown(DbConnectionInfo cxnInfo)
        {
            if ((cxnInfo == null) || (DbProvider.Unknown == cxnInfo.Provider))
            {
                return true;
            }

            if (cxnInfo.WritesToFile && !File.Exists(cxnInfo.FileName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Splits "Key=Value" at the first '=' when it is past position 0, trimming both parts;
        /// otherwise the raw name and value are kept. Returns true only when the resulting value is
        /// non-empty. Examples: ("Data Source", " Server = db01 ") gives Server/db01 and true;
        /// "db01" keeps Data Source and returns true; "Key=" returns false.
        /// </summary>
        private static bool ExtractArgNameValue(string rawName, string rawValue, out string actualName, out string actualValue)
        {
            actualName = rawName;
            actualValue = rawValue;

            try
            {
                if (!string.IsNullOrEmpty(rawValue))
                {
                    int eqSymbol = rawValue.IndexOf('=');
                    if (eqSymbol > 0)
                    {
                        actualName = rawValue.Substring(0, eqSymbol).Trim();
                        actualValue = rawValue.Substring(eqSymbol + 1).Trim();
                    }

                    // Null or empty input, or an exception, returns false with the outputs left at
                    // the raw name and value.
                    return !string.IsNullOrEmpty(actualValue);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// A builder counts as ODBC solely by having a Driver key.
        /// </summary>
        private static bool IsOdbcCxn(DbConnectionStringBuilder cxnStringBuilder)
        {
            return cxnStringBuilder.ContainsKey("Driver");
        }

        /// <summary>
        /// Matches "ODBC" in any case, but only at an index above zero.
        /// </summary>
        internal static bool IsOdbcCxn(string provider)
        {
            return (provider.IndexOf("ODBC", StringComparison.InvariantCultureIgnoreCase) > 0);
        }

        #region Aliases

        /// <summary>
        /// Returns the alias array for a known canonical key, or a one-element sequence holding the
        /// key itself, so every key is at least its own alias.
        /// </summary>
        internal static IEnumerable<string> GetAliases(string cxnStringKey)
        {
            if (_cxnStringAliases.ContainsKey(cxnStringKey))
            {
                return _cxnStringAliases[cxnStringKey];
            }
            return Enumerable.Repeat(cxnStringKey, 1);
        }

        /// <summary>
        /// Compares ignoring case. For example, IsAliasOf("Password", "PWD") is true.
        /// </summary>
        internal static bool IsAliasOf(string desiredKey, string actualKey)
        {
            return GetAliases(desiredKey).Any(alias => string.Compare(alias, actualKey, true) == 0);
        }

        #endregion

        #region SQL Native Client

        /// <summary>
        /// Probes the registry for SQLNCLI20 down to SQLNCLI10 and caches the first name found. If
        /// none is registered it caches the bare "SQLNCLI", so the probe runs at most once per
        /// process.
        /// </summary>
        public static string SqlncliProvider
        {
            get
            {
                if (string.IsNullOrEmpty(_sqlncliProvider))
                {
                    string providerRootKey = "SQLNCLI";

                    // Counting down makes the highest installed version win; with SQLNCLI11 and
                    // SQLNCLI10 registered, SQLNCLI11 is chosen.
                    for (int version = 20; version >= 10; version--)
                    {
                        var providerKey = string.Format("{0}{1}", providerRootKey, version);

                        if (IsValidSqlncliProvider(providerKey))
                        {
                            _sqlncliProvider = providerKey;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(_sqlncliProvider))
                    {
                        _sqlncliProvider = providerRootKey;
                    }
                }
                return _sqlncliProvider;
            }
        }

        /// <summary>
        /// Only names beginning with "SQLNCLI" are checked, by opening a same-named subkey under
        /// HKEY_CLASSES_ROOT; the key handle is disposed right away. A null provider throws
        /// NullReferenceException.
        /// </summary>
        public static bool IsValidSqlncliProvider(string provider)
        {
            if (provider.StartsWith("SQLNCLI"))
            {
                using (Microsoft.Win32.RegistryKey sqlncliKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(provider))
                {
                    return (sqlncliKey != null);
                }
            }
            return false;
        }

        #endregion

        #endregion
    }
}
