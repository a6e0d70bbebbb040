using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data
{
  ///-----------------------------------------------------------------
  #region public class EntitiesChangedEventArgs : EventArgs
  /// <summary>Event arguments class to facilitate sending the Entity objects
  /// after processing changes 
  /// </summary>
  public class EntitiesChangedEventArgs : EventArgs
  {
    public EntitiesChangedEventArgs(PSDbConnection dbCxn, NORVOTOR.Data.PSEntities.PSEntities ctx)
    {
      this.Connection = dbCxn;
      this.PSEntities = ctx;
    }
    public PSDbConnection                 Connection       { get; private set; }
    public NORVOTOR.Data.PSEntities.PSEntities PSEntities { get; private set; }
  }
  #endregion

  ///-----------------------------------------------------------------
  #region public class CollectionsChangedEventArgs : EventArgs
  /// <summary>Event arguments class to facilitate sending collection information
  /// after processing changes
  /// </summary>
  public class CollectionsChangedEventArgs : EventArgs
  {
    public CollectionsChangedEventArgs()
    {
    }
  }
  #endregion

  ///-----------------------------------------------------------------
  #region public static class Queries
  /// <summary>
  /// Helper class to store some common SQL queries.
  /// All static methods, so there is no need to instantiate this class.
  /// </summary>
  public static class Queries
  {
    #region --[Methods: Public]--------------------------------------
    #region > GetSQLParameter < ... Overloaded (Multi-RDBMS Support)
    /// <summary>
    /// Convert a null string reference to NULL, escape all single quotes, and
    /// quote the string with '. This allows us to conditionally append a
    /// whereClause to our queries.
    /// </summary>
    /// <param name="value">The parameter passed into the method via a where clause.</param>
    /// <param name="makeNVarchar">if set to <c>true</c> [make n varchar].</param>
    /// <param name="nullString">What will this function return if the value passed in is null?</param>
    /// <returns>If the input value was null, returns the value of the nullString
    /// parameter (defaults to "NULL"). If the value was not null we escape the single quotes
    /// and then quote the whole thing.</returns>
    public static string GetSQLParameter(this string value, bool makeNVarchar = false, string nullString = null)
    {
      // A null value never gets quotes: it becomes the SQL keyword NULL, or the caller's
      // nullString verbatim. For example, nullString "''" yields an empty string literal.
      if (value == null)
      {
        if (nullString == null)
        {
          return "NULL";
        }
        return nullString;
      }
      // Quotes are doubled before the prefix is added, so O'Brien becomes 'O''Brien', or
      // N'O''Brien' with makeNVarchar.
      string unquotedString = GetUnquotedSQLParameter(value);
      if (makeNVarchar)
      {
        return "N'" + unquotedString   + "'";
      }
      return "'" +    unquotedString   + "'";
    }
    #endregion

    #region > GetUnquotedSQLParameter < ... Overloaded
    /// <summary>
    /// Escape all single quotes. This allows us to put simple prefixes
    /// together (i.e. N and ' for NVARCHARS) and append a
    /// whereClause to our queries.
    /// </summary>
    /// <param name="value">The parameter passed into the method via a where clause.</param>
    /// <returns>If the input value was null or empty, returns it unchanged. If the
    /// value was not empty we escape the single quotes.</returns>
    public static string GetUnquotedSQLParameter(this string value)
    {
      // Null and empty input come back unchanged, so null stays null here. Only GetSQLParameter
      // turns null into NULL.
      if (string.IsNullOrEmpty(value))
      {
        return value;
      }
      return value.Replace("'", "''");
    }
    #endregion

    #region > BuildList < ... Just use Concat( ","). Seriously.
    /// <summary>
    /// This helper method takes a DateTime[] representing a set of 
    /// consecutive measured (hourly) dates and returns a string 
    /// of values enclosed in single quotes and separated by commas.
    /// </summary>
    public static string BuildList(IEnumerable<DateTime> tokens)
    {
      // Each date is converted to ODBC canonical text first, then quoted by the string overload.
      // An empty sequence therefore gives an empty string.
      return BuildList(tokens.Select(dt => DateFunctions.GetODBCCanonical(dt)));
    }

    /// <summary>
    /// This helper method takes a string[] representing a set of 
    /// consecutive measured (hourly) dates and returns a string 
    /// of values enclosed in single quotes and separated by commas.
    /// </summary>
    public static string BuildList(IEnumerable<string> tokens)
    {
      // tokens.Count() walks the sequence once, and the foreach walks it again. A lazy sequence is
      // therefore evaluated twice.
      int tokenCount = tokens != null ? tokens.Count() : 0;
      // A null or empty input returns "" rather than "''". A caller that builds an IN (...) list
      // has to handle the empty case itself.
      if (tokenCount == 0)
      {
        return string.Empty;
      }

      // Despite its name, this flag is false only before the first token. It turns true after each
      // append, so a comma goes between tokens and never at the front.
      bool first = false;
      // This is only a capacity guess of about 15 characters per token. Longer tokens just make
      // the builder grow.
      StringBuilder result = new StringBuilder(tokenCount * 15);

      foreach (string token in tokens)
      {
        if (first)
        {
          result.Append(',');
        }
        // A null element becomes '' (an empty literal), not NULL.
        result.Append(token.GetSQLParameter(nullString: "''"));
        first = true;
      }
      return result.ToString();
    }

    /// <summary>
    /// This helper method takes a object[] representing a set of 
    /// heterogeneously typed values and returns a string 
    /// of values enclosed in single quotes (in the case of string values
    /// or their default ToString() method for pretty much everything else)
    /// and separated by commas.
    /// </summary>
    public static string BuildList(IEnumerable<object> tokens, bool makeNVarChar = false, string nullString = null)
    {
      int tokenCount = tokens != null ? tokens.Count() : 0;
      if (tokenCount == 0)
      {
        return string.Empty;
      }

      bool first = false;
      StringBuilder result = new StringBuilder(tokenCount * 15);

      foreach (object token in tokens)
      {
        if (first)
        {
          result.Append(',');
        }

        // Use the same wrapping marks if the Token is a String
        // with a static (non-instance) method "GetSQLParameter".
        if (token == null || token is string)
        {
          // Casting a null object to string is allowed, so null elements take the null handling of
          // GetSQLParameter. They become NULL or nullString.
          result.Append(              ((string)token).GetSQLParameter(makeNVarChar, nullString));
        }
        else // The default ToString() value of the object
        {
          // Non-string values go in unquoted and unescaped through ToString(). Numbers and dates
          // follow the current culture's formatting.
          result.Append(token.ToString());
        }
        
        first = true;
      }
      return result.ToString();
    }

    /// <summary>
    /// This generic form never quotes or escapes anything. Each element is written through
    /// ToString(), and a null element throws NullReferenceException.
    /// </summary>
    public static string BuildList<T>(IEnumerable<T> tokens)
    {
      int tokenCount = tokens != null ? tokens.Count() : 0;
      if (tokenCount == 0)
      {
        return string.Empty;
      }

      bool first = false;
      StringBuilder result = new StringBuilder(tokenCount * 15);

      foreach (T token in tokens)
      {
        if (first)
        {
          result.Append(',');
        }

        result.Append(token.ToString());
        first = true;
      }
      return result.ToString();
    }
    #endregion
    #endregion

    #region --[Methods: Provider-aware Query Handling]----------------
    #region > GetEmbeddedQuery <
    /// <summary>
    /// The success flag is dropped. A query that cannot be found comes back as null.
    /// </summary>
    internal static string GetEmbeddedQuery(string queryName, DbProvider provider, params object[] args)
    {
      string query;
      TryGetEmbeddedQuery(queryName, provider, out query, args);
      return query;
    }
    #endregion

    #region > TryGetEmbeddedQuery < ... Overloaded
    /// <summary>
    /// Attempts to get an embedded resource using the specified assembly.
    /// First tries [Assembly].Resources:[queryName].[Provider]:sql
    /// THEN tries [Assembly].Resources:[queryName]:sql
    /// </summary>
    internal static bool TryGetEmbeddedQuery(string queryName, DbProvider provider, out string query, params object[] args)
    {
      // GetCallingAssembly resolves the direct caller of this method. If the method were inlined,
      // or called from another helper, a different assembly would be searched.
      return TryGetEmbeddedQuery(Assembly.GetCallingAssembly(),
                                 queryName, provider, out query, args);
    }

    /// <summary>
    /// Attempts to get an embedded resource using the specified assembly.
    /// First tries [Assembly].Resources:[queryName].[Provider]:sql
    /// THEN tries [Assembly].Resources:[queryName]:sql
    /// 
    /// If passed an IsNullOrEmpty() callingAssembly, will then try to 
    /// find the embedded resource in the currently-Executing assembly.
    /// </summary>
    internal static bool TryGetEmbeddedQuery(Assembly callingAsm, string queryName, DbProvider provider, out string query, params object[] args)
    {
      // Is the calling assembly non-empty?
      if (callingAsm != null)
      {
        // Try to get the Resource from the Calling Assembly
        if (TryGetEmbeddedQueryImpl(callingAsm, queryName, provider, out query, args))
        {
          return true;
        }
      }

      // If still unsuccessful and we're not running on the same 
      // assembly, try looking in the executing assembly
      Assembly executingAssembly = Assembly.GetExecutingAssembly();
      // A second search happens only when this assembly was not the one already tried, which
      // avoids looking twice in the same place.
      if (executingAssembly != callingAsm)
      {
        return TryGetEmbeddedQueryImpl(executingAssembly, queryName, provider, out query, args);
      }

      query = null;
      return false;
    }
    #endregion

    #region > TryGetEmbeddedQueryImpl <
    /// <summary>
    /// Attempts to get an embedded resource using the specified assembly.
    /// First tries [Assembly].Resources:[queryName].[Provider]:sql
    /// THEN tries [Assembly].Resources:[queryName]:sql
    /// </summary>
    private static bool TryGetEmbeddedQueryImpl(Assembly assembly, string queryName, DbProvider provider, out string query, params object[] args)
    {
      query = null;
      Stream resourceStream = null;
      try
      {
        // Get the assembly resource stream
        string asmName = assembly.GetName().Name;

        // Try for a Provider-specific resource
        if (DbProvider.Unknown != provider)
        {
          // The resource name is "<assembly>.Resources.<query>.<provider>.sql". For example, a
          // provider named SQLite and query GetCases gives Asm.Resources.GetCases.SQLite.sql.
          string providerResourcePath = asmName + ".Resources." + queryName + "." + provider.ToString() + ".sql";
          resourceStream = assembly.GetManifestResourceStream(providerResourcePath);
        }

        // If we did not find a provider-specific resource, search for a default resource
        if (resourceStream == null)
        {
          // The fallback name drops the provider segment. It is also the only name tried when the
          // provider is Unknown.
          string defaultResourcePath = asmName + ".Resources." + queryName + ".sql";
          resourceStream = assembly.GetManifestResourceStream(defaultResourcePath);
        }

        if (resourceStream == null)
        {
          return false;
        }

        // Use a StreamReader to extract the query
        using (StreamReader sr = new StreamReader(resourceStream))
        {
          query = sr.ReadToEnd();

          // string.Format runs only when args are given. Without args, literal braces in the SQL
          // are left alone. With args, a literal brace must be written as {{ or }}, or a
          // FormatException is thrown.
          if (args != null && args.Length > 0)
          {
            query = string.Format(query, args);
          }
          return true;
        }
      }
      finally
      {
        // Disposing the StreamReader already closes the stream. This block makes sure the stream
        // is closed on the early false return or when an exception is thrown.
        if (resourceStream != null)
        {
          resourceStream.Dispose();
          resourceStream = null;
        }
      }
    }
    #endregion
    #endregion
  }
  #endregion
}
