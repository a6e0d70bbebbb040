namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query 
{
  /// <summary>
  /// Tells metamodel, user project and reference entities apart.
  /// </summary>
  public enum EntityScope
  {
    /// <summary>
    /// Meta scope indicates an entity that represents part of a solution's meta model.
    /// </summary>
    Meta,
    /// <summary>
    /// Project scope indicates an entity that represents user data.
    /// </summary>
    Project,
    /// <summary>
    /// Reference scope indicates an entity that represents reference data.
    /// </summary>
    Reference,

    // Other names that callers give these values.
    ATTRIBUTES_ONLY = Meta,
    CLASS = Meta,
    CONCEPT = Meta,
    DEFINITION = Meta,
    ENUMERATION = Meta,
    META = Meta,
    METAMODEL = Meta,
    ABSOLUTE = Project,
    ALL = Project,
    APPLICATION = Project,
    CASE = Project,
    COLLECTION = Project,
    CONFIGURATION = Project,
    CONTEXT = Project,
    Context = Project,
    DATABASE = Project,
    DatabaseOnly = Project,
    DEFAULT = Project,
    DEPLOYMENT = Project,
    DOMAIN = Project,
    Domain = Project,
    ENGINE = Project,
    ENGINE_SIZING = Project,
    ENTITY = Project,
    EXTERNAL = Project,
    File = Project,
    GLOBAL = Project,
    GLOBAL_VIRTUAL = Project,
    HISTORY = Project,
    HOST = Project,
    INDEPENDENT = Project,
    INHERITED = Project,
    INSTANCE = Project,
    INTERNAL = Project,
    LOCAL = Project,
    LOCALFIRST = Project,
    MANAGED = Project,
    Middle = Project,
    MODEL = Project,
    MODULE = Project,
    PERSISTENT = Project,
    PRIVATE = Project,
    Private = Project,
    PROJECT = Project,
    PUBLIC = Project,
    PUBLIC_QUERYABLE = Project,
    ReadWrite = Project,
    REWRITABLE = Project,
    SCENARIO_ENTITY = Project,
    SELF = Project,
    SERVER = Project,
    SERVICE = Project,
    SHARED = Project,
    SIMULATION = Project,
    STANDARD = Project,
    STATIC = Project,
    STUDY = Project,
    SUBSYSTEM = Project,
    SYSTEM = Project,
    UI_LOCAL = Project,
    Universal = Project,
    UNSPECIFIED = Project,
    USER = Project,
    USER_SPECIFIC = Project,
    VERSIONED = Project,
  }
}
