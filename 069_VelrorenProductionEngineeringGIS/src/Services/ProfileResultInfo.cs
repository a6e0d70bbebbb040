/*
 * Holds one profile result's identity and segments, together with a flag that says whether its
 * flow runs backward. The constructor reads the flag once from a flow-direction cache keyed by the
 * durable id. The cache must therefore already hold that id's direction when the object is built,
 * and later changes to the cache do not change the flag.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
  internal class ProfileResultInfo
  {
    #region Properties and Indexers
    /// <summary>
    /// Source of the reverse flag; it is read only during construction.
    /// </summary>
    private readonly IResultFlowDirectionsCache resultFlowDirectionsCache;

    DurableId durableId;
    bool isProfileResultReverse;
    IEnumerable<IProfileSegment> segments;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Uses the shared static ResultFlowDirectionsCache.Instance, so the flag depends on whatever
    /// that shared cache holds at this moment.
    /// </summary>
    public ProfileResultInfo(DurableId durableId, IEnumerable<IProfileSegment> segments)
      :this(durableId, segments, ResultFlowDirectionsCache.Instance)
    {

    }

    public ProfileResultInfo(DurableId durableId, IEnumerable<IProfileSegment> segments,
      IResultFlowDirectionsCache resultFlowDirectionsCache)
    {
      this.resultFlowDirectionsCache = resultFlowDirectionsCache;
      this.DurableId = durableId;
      Segments = segments;
      this.IsProfileResultReverse = GetIsProfileResultReverse(durableId);
    }

    #endregion

    #region Properties

    public DurableId DurableId
    {
      get { return this.durableId; }

      private set { this.durableId = value; }
    }

    public bool IsProfileResultReverse
    {
      get { return this.isProfileResultReverse; }

      private set { this.isProfileResultReverse = value; }
    }

    public System.Collections.Generic.IEnumerable<IProfileSegment> Segments
    {
      get { return this.segments; }

      private set { this.segments = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Only FlowDirection.backward yields true; any other value the cache returns gives false.
    /// </summary>
    private bool GetIsProfileResultReverse(DurableId durableId)
    {
      var flowDirection = this.resultFlowDirectionsCache.GetFlowDirection(durableId);
      return flowDirection == Model.StandardDomain.FlowDirection.backward;    
    }

    #endregion

  }
}
