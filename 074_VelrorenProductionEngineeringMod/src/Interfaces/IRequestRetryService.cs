namespace Velroren.Production.Engineering.Model.Infrastructure.Interfaces
{
  /// <summary>
  /// Retry settings for requests. The documented lower bounds are MaxRetries 0, BaseRetryTime 10
  /// and MaxTime 100, and JitterFactor must stay within 0 to 1.
  /// </summary>
  public interface IRequestRetryService
  {
    /// <summary>
    /// Restores all four settings to their default values.
    /// </summary>
    void ResetToDefault();

    /// <summary>
    /// Sets the number for max retries (min 0)
    /// </summary>
    int MaxRetries { get; set; }

    /// <summary>
    /// Sets the base retry time on the retry (min 10)
    /// </summary>
    int BaseRetryTime { get; set; }

    /// <summary>
    /// Sets the maximum timing for retrying (min = 100)
    /// </summary>
    int MaxTime { get; set; }
    
    /// <summary>
    /// Sets the JitterFactor (Minimum 0, maximum 1).  0 means
    /// that each retry will be based on the same basic wait time.  
    /// 1 (the maximum) will mean that the retry base timing (wait timing)
    /// is different for each retry in addition to being based
    /// on the lack of success of the current retry.
    /// </summary>
    double JitterFactor { get; set; } 
  }
}
