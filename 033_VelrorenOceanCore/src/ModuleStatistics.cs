namespace Velroren.Ocean.Core
{
  using System;

  /// <summary>
  /// Stores statistics about an OceanModule (excluding any constructor injection).
  /// </summary>
  internal class ModuleStatistics
  {
    /// <summary>
    /// Backing store for the ModuleType property.
    /// </summary>
    private readonly Type moduleType;

    /// <summary>
    /// Backing store for the ConstructTime property.
    /// </summary>
    private TimeSpan constructTime;

    /// <summary>
    /// Backing store for the ExceptionThrownInConstructor property.
    /// </summary>
    private bool exceptionThrownInConstructor;

    /// <summary>
    /// Backing store for the InitializeTime property.
    /// </summary>
    private TimeSpan initializeTime;

    /// <summary>
    /// Backing store for the ExceptionThrownInInitialize property.
    /// </summary>
    private bool exceptionThrownInInitialize;

    /// <summary>
    /// Backing store for the IntegrateTime property.
    /// </summary>
    private TimeSpan integrateTime;

    /// <summary>
    /// Backing store for the ExceptionThrownInIntegrate property.
    /// </summary>
    private bool exceptionThrownInIntegrate;

    /// <summary>
    /// Backing store for the IntegratePresentationTime property.
    /// </summary>
    private TimeSpan integratePresentationTime;

    /// <summary>
    /// Backing store for the ExceptionThrownInIntegratePresentation property.
    /// </summary>
    private bool exceptionThrownInIntegratePresentation;

    /// <summary>
    /// Backing store for the LastProjectOpenTime property.
    /// </summary>
    private TimeSpan lastProjectOpenTime;

    /// <summary>
    /// Backing store for the ExceptionThrownDuringLastProjectOpen property.
    /// </summary>
    private bool exceptionThrownDuringLastProjectOpen;

    /// <summary>
    /// Gets the type of module these statistics are about.
    /// </summary>
    public Type ModuleType
    {
      get
      {
        return this.moduleType;
      }
    }

    /// <summary>
    /// Gets the time it took to construct this module on the last run.
    /// </summary>
    public TimeSpan ConstructTime
    {
      get { return this.constructTime; }
      // The setters are internal so only the loader in this assembly records timings; other code
      // reads them.
      internal set { this.constructTime = value; }
    }

    /// <summary>
    /// Gets a value indicating whether an exception was thrown to an external caller in the module in the last run.
    /// </summary>
    public bool ExceptionThrownInConstructor
    {
      get { return this.exceptionThrownInConstructor; }
      // Each exception flag stays false unless the stage is marked as having thrown, so a fresh
      // object means no recorded failure.
      internal set { this.exceptionThrownInConstructor = value; }
    }

    /// <summary>
    /// Gets the time it took to initialize this module on the last run.
    /// </summary>
    public TimeSpan InitializeTime
    {
      get { return this.initializeTime; }
      internal set { this.initializeTime = value; }
    }

    /// <summary>
    /// Gets a value indicating whether an exception was thrown to an external caller in the module in the last run.
    /// </summary>
    public bool ExceptionThrownInInitialize
    {
      get { return this.exceptionThrownInInitialize; }
      internal set { this.exceptionThrownInInitialize = value; }
    }

    /// <summary>
    /// Gets the time it took to integrate this module (model only) on the last run.
    /// </summary>
    public TimeSpan IntegrateTime
    {
      get { return this.integrateTime; }
      internal set { this.integrateTime = value; }
    }

    /// <summary>
    /// Gets a value indicating whether an exception was thrown to an external caller in the module in the last run.
    /// </summary>
    public bool ExceptionThrownInIntegrate
    {
      get { return this.exceptionThrownInIntegrate; }
      internal set { this.exceptionThrownInIntegrate = value; }
    }

    /// <summary>
    /// Gets the time it took to integrate this module (presentation only) on the last run.
    /// </summary>
    public TimeSpan IntegratePresentationTime
    {
      get { return this.integratePresentationTime; }
      internal set { this.integratePresentationTime = value; }
    }

    /// <summary>
    /// Gets a value indicating whether an exception was thrown to an external caller in the module in the last run.
    /// </summary>
    public bool ExceptionThrownInIntegratePresentation
    {
      get { return this.exceptionThrownInIntegratePresentation; }
      internal set { this.exceptionThrownInIntegratePresentation = value; }
    }

    /// <summary>
    /// Gets the time it took to open the project last on the last run.
    /// </summary>
    public TimeSpan LastProjectOpenTime
    {
      // Summing this time with the + operator gives total project open time across runs, not the
      // time of the last open alone.
      get { return this.lastProjectOpenTime; }
      internal set { this.lastProjectOpenTime = value; }
    }

    /// <summary>
    /// Gets a value indicating whether an exception was thrown to an external caller in the module in the last run.
    /// </summary>
    public bool ExceptionThrownDuringLastProjectOpen
    {
      get { return this.exceptionThrownDuringLastProjectOpen; }
      internal set { this.exceptionThrownDuringLastProjectOpen = value; }
    }

    /// <summary>
    /// Creates a new ModuleStatistics object.
    /// </summary>
    /// <param name="moduleType">Module type the statistics are referring to.</param>
    internal ModuleStatistics(Type moduleType)
    {
      // No null check is made, so statistics can exist with a null module type.
      this.moduleType = moduleType;
    }

    /// <summary>
    /// Adds two statistics together returning a new ModuleStatistics object.
    /// </summary>
    /// <param name="op1">Statistics on left side of addition operator.</param>
    /// <param name="op2">Statistics on right side of addition operator.</param>
    /// <returns>
    /// Sum of the two ModuleStatistics objects.  In this case the left side of the addition operator must refer to the exact
    /// same module type specified by the right side of the addition operator.
    /// </returns>
    public static ModuleStatistics operator +(ModuleStatistics op1, ModuleStatistics op2)
    {
      // Sum the statistics.
      ModuleStatistics result = new ModuleStatistics(op1.moduleType)
      {
        constructTime = op1.constructTime + op2.constructTime,
        initializeTime = op1.initializeTime + op2.initializeTime,
        integrateTime = op1.integrateTime + op2.integrateTime,
        integratePresentationTime = op1.integratePresentationTime + op2.integratePresentationTime,
        lastProjectOpenTime = op1.lastProjectOpenTime + op2.lastProjectOpenTime,
        exceptionThrownInConstructor = op1.exceptionThrownInConstructor || op2.exceptionThrownInConstructor,
        exceptionThrownInInitialize = op1.exceptionThrownInInitialize || op2.exceptionThrownInInitialize,
        exceptionThrownInIntegrate = op1.exceptionThrownInIntegrate || op2.exceptionThrownInIntegrate,
        exceptionThrownInIntegratePresentation = op1.exceptionThrownInIntegratePresentation || op2.exceptionThrownInIntegratePresentation,
        exceptionThrownDuringLastProjectOpen = op1.exceptionThrownDuringLastProjectOpen || op2.exceptionThrownDuringLastProjectOpen
      };

      // The result takes its module type from the left operand only; the right operand's type is
      // never compared, so adding statistics for two different modules gives no error and labels
      // the sum with the left type. Times are summed and each exception flag is true if either
      // side had it set, so the sum answers "did this stage ever fail". For example, construct
      // times of 120 ms and 80 ms with flags false and true give 200 ms and true. A null operand
      // throws NullReferenceException. TimeSpan addition throws OverflowException if a total goes
      // past TimeSpan.MaxValue.
      return result;
    }
  }
}
