/*
 * Builds an immutable, chainable query for the Pipesim web service and turns it into the
 * dictionary shape the service's find endpoint reads. Each call to Prefetch, FindRelatedNodes or a
 * WherePropertyIn overload returns a new FindRequest that copies the service, requested types and
 * flags and adds any new filter, leaving the original untouched. Execute passes the request to the
 * service's Find, and Encode reads it back only through IFindRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.System {
  public class FindRequest : IFindRequest {
    #region Constants ====================================================================

    private const string PropertyLabel = "Property";
    private const string InLabel = "In";

    private const string Where = "Where";
    private const string Select = "Select";

    private const string RelatedNodes = "RelatedNodes";
    private const string Algorithm = "Algorithm";
    private const string AllRelated = "AllRelated";
    #endregion

    #region Nested Types =================================================================
    /// <summary>
    /// Pairs one property with the values it may take; each WherePropertyIn overload builds the
    /// value set as an array.
    /// </summary>
    private class InExpression : IFindInExpression {
      private readonly IWebApiProperty _property;
      private readonly IEnumerable<DiscriminatedValue> _valueSet;

      public InExpression(IWebApiProperty property, IEnumerable<DiscriminatedValue> valueSet) {
        _property = property;
        _valueSet = valueSet;
      }


      IWebApiProperty IFindInExpression.Property {
        get { return _property; }
      }

      IEnumerable<DiscriminatedValue> IFindInExpression.ValueSet {
        get { return _valueSet; }
      }
    }

    #endregion

    #region Fields =======================================================================

    [NotNull]
    private readonly IPipesimWebService _service;

    [NotNull]
    private readonly IWebApiType[] _requestedTypes;

    [NotNull]
    private readonly IEnumerable<InExpression> _filter;

    private readonly bool _preFetchFlag;

    /// <summary>
    /// Not readonly so that FindRelatedNodes can set it in an object initializer on the fresh copy,
    /// after the copy constructor has run.
    /// </summary>
    private bool _findRelatedNodes;

    #endregion

    #region Construction =================================================================

    internal FindRequest([NotNull] IPipesimWebService service, [NotNull] IWebApiType[] requestedTypes) {
      _service = service;
      _requestedTypes = requestedTypes;
      // The filter starts empty, so Encode emits only the requested-types expression until a
      // WherePropertyIn call adds more.
      _filter = Enumerable.Empty<InExpression>();
    }

    private FindRequest([NotNull] FindRequest baseRequest, [NotNull] InExpression additionalInExpression) {
      _service = baseRequest._service;
      _requestedTypes = baseRequest._requestedTypes;
      // Union is deferred and compares InExpression by reference, so each added expression stays
      // in the chain even if its property and values match an earlier one.
      _filter = baseRequest._filter.Union(Enumerable.Repeat(additionalInExpression, 1));
      _preFetchFlag = baseRequest._preFetchFlag;
      _findRelatedNodes = baseRequest._findRelatedNodes;
    }

    private FindRequest([NotNull] FindRequest baseRequest, bool preFetch) {
      _service = baseRequest._service;
      _requestedTypes = baseRequest._requestedTypes;
      _filter = baseRequest._filter;
      _findRelatedNodes = baseRequest._findRelatedNodes;
      _preFetchFlag = preFetch;
    }

    private FindRequest([NotNull] FindRequest baseRequest) {
      _service = baseRequest._service;
      _requestedTypes = baseRequest._requestedTypes;
      _filter = baseRequest._filter;
      _preFetchFlag = baseRequest._preFetchFlag;
      _findRelatedNodes = baseRequest._findRelatedNodes;
    }

    #endregion

    #region Methods ======================================================================
    [NotNull]
    public FindRequest Prefetch() {
      return new FindRequest(this, true);
    }

    [NotNull]
    public FindRequest FindRelatedNodes() {
      // The copy constructor keeps every field, and the initializer then turns the related-nodes
      // flag on; calling this again leaves it on.
      var result = new FindRequest(this) { _findRelatedNodes = true };
      return result;
    }

    [NotNull]
    public FindRequest WherePropertyIn(
      [NotNull] IWebApiProperty property, [NotNull] params Boolean[] booleanValues
    ) {
      // ToArray evaluates the conversion once, so the expression keeps fixed values rather than
      // re-reading the caller's array on each enumeration.
      var valueSet = booleanValues
        .Select(b => DiscriminatedValue.FromBoolean(b))
        .ToArray()
      ;
      return new FindRequest(this, new InExpression(property, valueSet));
    }

    [NotNull]
    public FindRequest WherePropertyIn(
      [NotNull] IWebApiProperty property, [NotNull] params Double[] doubleValues
    ) {
      var valueSet = doubleValues
        .Select(d => DiscriminatedValue.FromDouble(d))
        .ToArray()
      ;
      return new FindRequest(this, new InExpression(property, valueSet));
    }

    [NotNull]
    public FindRequest WherePropertyIn(
      [NotNull] IWebApiProperty property, [NotNull] params Int32[] integerValues
    ) {
      var valueSet = integerValues
         .Select(i => DiscriminatedValue.FromInteger(i))
         .ToArray()
       ;
      return new FindRequest(this, new InExpression(property, valueSet));
    }

    [NotNull]
    public FindRequest WherePropertyIn(
      [NotNull] IWebApiProperty property, [NotNull] params String[] stringValues
    ) {
      var valueSet = stringValues
         .Select(s => DiscriminatedValue.FromString(s))
         .ToArray()
       ;
      return new FindRequest(this, new InExpression(property, valueSet));
    }

    [NotNull]
    public FindRequest WherePropertyIn(
      [NotNull] IWebApiProperty property, [NotNull] params IWebApiLink[] linkValues
    ) {
      // Unlike the other overloads, link conversion also needs the service, which FromLink
      // receives as its first argument.
      var valueSet = linkValues
        .Select(l => DiscriminatedValue.FromLink(_service, l))
        .ToArray()
      ;
      return new FindRequest(this, new InExpression(property, valueSet));
    }

    [NotNull]
    public IStrictOption<IFindResponse> Execute(IStatus status) {
      return _service.Find(this, status);
    }
    #endregion

    #region IFindRequest Members =========================================================

    [NotNull]
    IEnumerable<IWebApiType> IFindRequest.RequestedTypes {
      get { return _requestedTypes; }
    }

    IEnumerable<IFindInExpression> IFindRequest.Filter {
      get { return _filter; }
    }

    Boolean IFindRequest.IsPrefetchRequested {
      get { return _preFetchFlag; }
    }

    Boolean IFindRequest.IsRelatedNodesRequested {
      get { return _findRelatedNodes; }
    }
    #endregion

    #region Encoding =====================================================================

    internal static Dictionary<String, Object> Encode([NotNull] IFindRequest request) {
      var query = new Dictionary<String, Object>();
      var where = new List<Dictionary<String, Object>>();
      // The list is added before it is filled; later additions still appear because the dictionary
      // holds the same list.
      query.Add(Where, where);
      if (request.IsPrefetchRequested) {
        query.Add(Select, new String[] { "/*" });
      }
      if (request.IsRelatedNodesRequested) {
        query.Add(
          RelatedNodes,
          new Dictionary<String, Object>() { { Algorithm, AllRelated } }
        );
      }

      // With no requested types, no type expression is written and Where holds only the property
      // filters.
      if (request.RequestedTypes.Any()) {
        // i. Form the requested-types query expression.
        var typesExpression = new Dictionary<String, Object>() {
          { PropertyLabel, "/@type" },
          {
            InLabel, 
            request.RequestedTypes
              .Select(t => t.Id.ToString())
              .ToArray()
          },
        };
        // ii. Prepend the requested-types expression to the request.
        where.Add(typesExpression);
      }

      // Null expressions are skipped, and filters keep the order in which WherePropertyIn calls
      // added them.
      foreach (var expr in request.Filter.Where(expr => expr != null)) {
        var name = expr.Property.DisplayName;
        // A property without a display name has no path to address it by, so its filter is
        // dropped.
        if (name.IsNone) {
          continue;
        }
        else {
          // The branch is chosen from the property's declared value type, and each value is read
          // through the matching accessor after values without content are removed. For a Double
          // property named Length with values 1.5 and 2, the entry is {Property: "/Length", In:
          // [1.5, 2.0]}.
          switch (expr.Property.ValueType.Tag) {
            case DiscriminatedValueTag.Boolean:
              var booleanFilter = new Dictionary<String, Object>() {
                { PropertyLabel,  "/" + name.Value },
                {
                  InLabel, 
                  expr.ValueSet
                    .Where(v => v.IsSome)
                    .Select(v => v.BooleanValue.Value)
                    .ToArray()
                },
              };
              where.Add(booleanFilter);
              break;
            case DiscriminatedValueTag.Double:
              var doubleFilter = new Dictionary<String, Object>() {
                { PropertyLabel,  "/" + name.Value },
                {
                  InLabel, 
                  expr.ValueSet
                    .Where(v => v.IsSome)
                    .Select(v => v.DoubleValue.Value)
                    .ToArray()
                },
              };
              where.Add(doubleFilter);
              break;
            case DiscriminatedValueTag.Integer:
              var integerFilter = new Dictionary<String, Object>() {
                { PropertyLabel,  "/" + name.Value },
                {
                  InLabel, 
                  expr.ValueSet
                    .Where(v => v.IsSome)
                    .Select(v => v.IntegerValue.Value)
                    .ToArray()
                },
              };
              where.Add(integerFilter);
              break;
            case DiscriminatedValueTag.String:
              var stringFilter = new Dictionary<String, Object>() {
                { PropertyLabel,  "/" + name.Value },
                {
                  InLabel, 
                  expr.ValueSet
                    .Where(v => v.IsSome)
                    .Select(v => v.StringValue.Value)
                    .ToArray()
                },
              };
              where.Add(stringFilter);
              break;
            case DiscriminatedValueTag.Link:
              // Link properties are matched on the linked object's id, so the path gets "/@id"
              // appended and the values are the link ids.
              var linkFilter = new Dictionary<String, Object>() {
                { PropertyLabel,  "/" + name.Value + "/@id" },
                {
                  InLabel, 
                  expr.ValueSet
                    .Where(v => v.IsSome)
                    .Select(v => v.LinkValue.Value.Id)
                    .ToArray()
                },
              };
              where.Add(linkFilter);
              break;
            // A value type not listed above produces no filter entry, and the loop goes on to the
            // next expression.
            default:
              continue;
          }
        }
      }
      return query;
    }

    #endregion
  }
}
