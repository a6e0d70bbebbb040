#pragma warning disable CS1591

using System;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial interface IImplDetailedGeographicSurvey : IImplGeographicSurvey, System.IEquatable<IImplDetailedGeographicSurvey>
  {
    //~ Public/internal properties ---------------------------------------------

    IImplFlowline Flowline { get; set; }
  }
}
