namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// A simple class which can provide an object on demand
    /// </summary>
    /// <typeparam name="T">The type of object to return</typeparam>
    public interface IObjectSource<out T>
    {
        /// <summary>
        /// Provides the object 
        /// </summary>
        /// <returns>An instance of T</returns>
        T GetSourcedObject();
    }
}
