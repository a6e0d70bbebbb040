namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the origin of a event.
    /// </summary>
    public enum EventOrigin
    {
        /// <summary>
        /// The event is raised by catalog itself.
        /// 
        /// It is used only when an object was added/removed to/from a collection.
        /// </summary>
        Internal = 0,

        /// <summary>
        /// The event is raised by an external source (i.e. 
        /// the catalog was added through the Pipesim interface.
        /// </summary>
        External = 1
    }
}
