namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public class RerunResult
  {
    #region PROPERTIES

    /// <summary>
    /// Get/Set property to indicate whether the toolbox run needs to be run once again
    /// </summary>
    public bool IsMoreRunsRequired { get; set; } // property

    /** <summary>
           Gets the result of the toolbox run.
           </summary>*/
    public object Result { get; set; } // property

    public Operation nextOperation { set; get; }

    public System.Collections.Generic.IEnumerable<AdjustmentParameter> AdjustmentParameters { get; set; }

    public object State { get; set; }

    #endregion PROPERTIES

    public OperationStatus Status { get; set; }
  }
}
