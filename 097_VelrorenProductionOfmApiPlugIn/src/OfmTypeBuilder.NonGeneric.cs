using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Extensions for instances of classes implementing IOfmTypeSource.
  /// </summary>
  public static class OfmTypeSourceExtensions
  {
    /// <summary>
    /// Returns a read-only version of the object returned by
    /// <see cref="IOfmTypeSource.GetSourcedObject"/>
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static OfmTypeMemberCollection GetOfmType(this IOfmTypeSource source)
    {
      return source.GetSourcedObject();
    }
  }

  /// <summary>
  /// Base class for classes returned by <see cref="IOfmTypeSource.GetSourcedObject"/>,
  /// used to define a type that is made available to the OFM UI for use by Views.
  /// </summary>
  public abstract class OfmTypeBuilder : OfmTypeMemberCollection
  {
    internal OfmTypeBuilder()
    {
      // Since this class is public and can be exported, it needs to have an internal constructor,
      // so that it cannot be instantiated via MEF.
    }

    /// <summary>
    /// Builds OfmTypeBuilder&lt;TSource&gt; over the source's runtime type. nonPublic true lets
    /// Activator use a non-public constructor. A null source is rejected before any reflection.
    /// </summary>
    internal static OfmTypeBuilder CreateInstance(IOfmTypeSource source)
    {
      if (source == null)
      {
        throw new NullReferenceException("Cannot create OfmTypeBuilder instance for a null source");
      }

      Type sourceType = source.GetType();
      // The runtime type is used rather than the static one, so each derived source class gets its
      // own builder type.
      Type analysisType = typeof(OfmTypeBuilder<>).MakeGenericType(new Type[] { sourceType });
      return (OfmTypeBuilder)Activator.CreateInstance(analysisType, true);
    }

    /// <summary>
    /// Affects only members added so far; members added later keep their own CanBeChanged value.
    /// </summary>
    internal void MarkMembersUnchangeable()
    {
      foreach (KeyValuePair<string, OfmTypeMember> item in this.Members)
      {
        item.Value.CanBeChanged = false;
      }
    }

    /// <summary>
    /// Create a property with a particular name. The property's value can be a primitive type, or
    /// any type that is compatible with <see cref="AnalysisTypeManager.GetTypeFromObject(IOfmTypeSource)"/>
    /// </summary>
    /// <typeparam name="TV">The type of the property.</typeparam>
    /// <param name="propertyName">The name of the property.</param>
    /// <param name="displayName">The display name of the property (shown to the user in a property grid).</param>
    /// <returns>An instance of <see cref="OfmTypeProperty<TO, TV>"/></returns>
    public OfmTypeProperty<TV> AddProperty<TV>(string propertyName, string displayName)
    {
      // Both the name and the exact type must match. For example, an int property requested as
      // AddProperty<long> is rejected. Public and non-public instance properties are searched,
      // static ones are not, and any failure during the search becomes an ArgumentException.
      Type analysisType = this.GetAnalysisType();
      PropertyInfo pi = null;
      try
      {
        pi = analysisType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
          .FirstOrDefault(p => p.Name == propertyName && p.PropertyType == typeof(TV));
      }
      catch (Exception)
      {
        throw new ArgumentException("'" + propertyName + "': is not a valid property name for class " + analysisType + ".");
      }

      if (pi == null)
      {
        throw new ArgumentException("'" + propertyName + "': is not a valid property name for class " + analysisType + ".");
      }

      OfmTypeProperty<TV> property = new OfmTypeProperty<TV>(pi.Name, displayName, null, analysisType);
      this.AddMember(property.Name, property);
      return property;
    }

    /// <summary>
    /// Create a property where the property type and the analysis type are the same. The property's value can
    /// be a primitive type, or any type that is compatible with <see cref="AnalysisTypeManager.GetTypeFromObject(IOfmTypeSource)"/>.
    /// </summary>
    /// <typeparam name="TV">The type of the property.</typeparam>
    /// <param name="source">The <see cref="IOfmTypeSource"/> that source this type builder.</param>
    /// <param name="expression">A lambda expression describing the property.</param>
    /// <param name="displayName">The display name of the property (shown to the user in a property grid).</param>
    /// <returns>An instance of <see cref="OfmTypeProperty<TO, TV>"/></returns>
    public OfmTypeProperty<TV> AddProperty<TO, TV>(
      TO source,
      Expression<Func<TO, TV>> expression,
      string displayName = null,
      MayBeEnabledDelegate mayBeEnabledDelegate = null)
    {
      Type analysisType = this.GetAnalysisType();

      // Only a direct member access such as x => x.Rate is accepted. A body wrapped in a
      // conversion or a method call is not a MemberExpression and is rejected. Only the member's
      // name is kept.
      MemberExpression memberExpression = expression.Body as MemberExpression;
      if (memberExpression == null)
      {
        throw new ArgumentException("'" + expression + "': is not a valid expression for this method");
      }

      OfmTypeProperty<TV> property = new OfmTypeProperty<TV>(memberExpression.Member.Name, displayName ?? memberExpression.Member.Name, mayBeEnabledDelegate, analysisType);
      this.AddMember(property.Name, property);
      return property;
    }

    /// <summary>
    /// Create a command.
    /// </summary>
    /// <param name="name">The name of the command</param>
    /// <param name="displayName">The display name of the command (shown to the user in a Toolbar)</param>
    /// <param name="executeAction">A delegate called when the command is executed.</param>
    /// <param name="mayBeEnabledDelegate">A delegate called when the command might need to enabled or disabled (for example, in a Toolbar)</param>
    /// <returns></returns>
    public OfmTypeCommand AddCommand(string name, string displayName, ExecuteAction executeAction, MayBeEnabledDelegate mayBeEnabledDelegate)
    {
      // The command name is not looked up on the analysis type. A duplicate of an existing
      // property or command name is rejected by AddMember.
      Type analysisType = this.GetAnalysisType();
      OfmTypeCommand command = new OfmTypeCommand(name, displayName, executeAction, mayBeEnabledDelegate, analysisType);
      this.AddMember(name, command);
      return command;
    }

    protected internal void AddMember(string memberName, OfmTypeMember member)
    {
      OfmTypeMember outMember;
      // Checked first so that a duplicate gives a message naming the member rather than
      // Dictionary.Add's generic one. Properties and commands share a single namespace.
      if (this.Members.TryGetValue(memberName, out outMember))
      {
        throw new ArgumentException("'" + memberName + "': is a duplicate name of a previously-defined property or command.");
      }

      this.Members.Add(memberName, member);
    }

    /// <summary>
    /// Gets the analysis type. If this OfmTypeBuilder is generic, it returns the generic type.
    /// Otherwise, it returns the type of this instance.
    /// </summary>
    /// <returns>The analysis type.</returns>
    private Type GetAnalysisType()
    {
      // For the OfmTypeBuilder<TSource> made by CreateInstance this returns TSource. A non-generic
      // subclass returns its own type.
      Type analysisType = this.GetType();

      if (analysisType.IsGenericType)
      {
        analysisType = analysisType.GetGenericArguments()[0];
      }

      return analysisType;
    }
  }
}
