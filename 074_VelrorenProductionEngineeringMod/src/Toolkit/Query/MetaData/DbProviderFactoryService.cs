/*
 * Chooses a DbProviderFactory from a connection string and rewrites connection strings in that
 * provider's builder form. Factory serves as a service-container creation callback and rejects any
 * requested type other than this class. GetDbProviderFactory scans the semicolon-separated pairs
 * in order. A DbProvider pair whose value resolves through DbProviderFactories wins, as does
 * Provider=AssemblyIntrospection; otherwise SqlClientFactory is used. TweakConnectionString relies
 * on that choice to rebuild the string through the factory's builder, dropping both provider keys.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Data.Common;
  using global::System.ComponentModel.Design;
  using global::System.Diagnostics.CodeAnalysis;
    using global::System.Data.SqlClient;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  /// <summary>
  /// Resolves the DbProviderFactory to use for a given connection string.
  /// </summary>
  [UsedByDog]
  [ExcludeFromCodeCoverage]
  public class DbProviderFactoryService : SitedComponent
  {
    /// <summary>
    /// Matches the ServiceCreatorCallback shape. Each call builds a new instance, and nothing is
    /// cached here.
    /// </summary>
    internal static object Factory(IServiceContainer container, Type type)
    {
      if (type != typeof(DbProviderFactoryService))
      {
        throw new NotSupportedException(ResourceHelper.Exception_WrongProviderType);
      }
      DbProviderFactoryService provider = new DbProviderFactoryService();
      return provider; 
    }

    private DbProviderFactoryService()
    {
    }

    protected override void OnSiteChanged()
    {
      _ = Site;
    }

    public DbProviderFactory GetDbProviderFactory(string connectionString)
    {
      if (connectionString == null)
        throw new ArgumentNullException("connectionString");
      // Empty pieces are kept, for example after a trailing ';'. They contain no '=' and are
      // skipped.
      string[] parameterPairs = connectionString.Split(new Char[] { ';' });
      foreach (string parameterPair in parameterPairs)
      {
        if (parameterPair.Contains("="))
        {
          // The name is the text before the first '=' and is not trimmed. So " DbProvider" with a
          // leading space matches neither key.
          string name = parameterPair.Substring(0, parameterPair.IndexOf('='));
          if (String.Compare(name, "DbProvider", StringComparison.CurrentCultureIgnoreCase) == 0)
          {
            // Everything after the first '=' is used. For example,
            // "DbProvider=System.Data.SqlClient" passes "System.Data.SqlClient" to GetFactory as
            // the invariant name.
            string value = parameterPair.Substring(parameterPair.IndexOf('=') + 1);
            try
            {
              return DbProviderFactories.GetFactory(value);
            }
            catch (ArgumentException)
            {
              // GetFactory raises ArgumentException for an unregistered invariant name. That pair
              // is skipped and scanning continues, so a later pair can still choose the factory.
              // The first match wins: "Provider=AssemblyIntrospection;DbProvider=X" returns
              // AssemblyClientFactory without looking at X.
              continue;
            }
          }
          if (String.Compare(name, "Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
          {
            string value = parameterPair.Substring(parameterPair.IndexOf('=') + 1);
            if  (String.Compare(value, "AssemblyIntrospection", StringComparison.CurrentCultureIgnoreCase)==0)
            {
              return AssemblyClientFactory.Instance;
            }
          }
        }
      }
      // Reached when no pair matched, including for an empty string.
      return SqlClientFactory.Instance;
    }

    /// <summary>
    /// A string with no ';' is returned unchanged, even if it names a provider. For example,
    /// "Provider=AssemblyIntrospection" comes back as is.
    /// </summary>
    public string TweakConnectionString(string originalConnectionString)
    {      
      if (originalConnectionString.Contains(";"))
      {
        var provider = GetDbProviderFactory(originalConnectionString);
        var connectionStringBuilder = provider.CreateConnectionStringBuilder();
        string[] parameterPairs = originalConnectionString.Split(new Char[] { ';' });
        List<string> invalidPairs = new List<string>();
        foreach (string parameterPair in parameterPairs)
        {
          // The split is on every '='. A value containing '=' therefore gives more than two parts,
          // and together with pieces containing '(' or no '=' at all, it goes to invalidPairs
          // instead of the builder.
          string[] pair = parameterPair.Split(new Char[] { '=' });
          if (parameterPair.Contains("=") && pair.Length == 2 && !parameterPair.Contains("("))
          {
            if (String.Compare(pair[0], "Provider", StringComparison.CurrentCultureIgnoreCase) != 0
              && String.Compare(pair[0], "DbProvider", StringComparison.CurrentCultureIgnoreCase) != 0)
            {
              try
              {
                // Pairs the builder rejects are dropped entirely, unlike invalidPairs, which are
                // carried into the result.
                connectionStringBuilder.Add(pair[0], pair[1]);
              }
              catch (ArgumentException)
              {
                // this pair can not be added for some reason..
              }
            }
          }
          else
          {
            invalidPairs.Add(parameterPair);
          }
        }
        if (invalidPairs.Count > 0)
        {
          var pairsArray = invalidPairs.ToArray();
          string ignoredPairs = String.Join(";", pairsArray);
          // Unusable pieces are appended verbatim in their original order. For example, "Data
          // Source=srv;Initial Catalog=db;" leaves one empty piece, so the builder output comes
          // back with a trailing ';'.
          return connectionStringBuilder.ConnectionString + ";" + ignoredPairs;
        }
        return connectionStringBuilder.ConnectionString;
      }
      return originalConnectionString;
    }
  }
}
