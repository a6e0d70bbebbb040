using System;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines a container that contains per-type service objects.
  /// </summary>
  public interface IPerTypeServiceContainer : IPerTypeServiceProvider
  {
    /// <summary>
    /// Removes the specified service type.
    /// </summary>
    /// <param name="sourceType">Type of the source.</param>
    /// <param name="serviceType">Type of the service.</param>
    void RemoveService(Type sourceType, Type serviceType);
    /// <summary>
    /// Adds the specified service to the service container, and specifies a callback method to create the service.
    /// </summary>
    /// <param name="sourceType">thye type of the source.</param>
    /// <param name="serviceType">The type of the service.</param>
    /// <param name="callback">The callback method to use when creating the service.</param>
    void AddService(Type sourceType, Type serviceType, System.ComponentModel.Design.ServiceCreatorCallback callback);
    /// <summary>
    /// Adds the specified service instance to the service container.
    /// </summary>
    /// <param name="sourceType">The type of the source.</param>
    /// <param name="serviceType">The type of the service.</param>
    /// <param name="serviceInstance">An instance of the service to add.</param>
    void AddService(Type sourceType, Type serviceType, object serviceInstance);
  }

  /// <summary>
  /// Defines a container that provides per-type service objects.
  /// </summary>
  public interface IPerTypeServiceProvider
  {
    /// <summary>
    /// Gets the service object of the specified source type and type.
    /// </summary>
    /// <param name="sourceType">The source type.</param>
    /// <param name="serviceType">The type of service.</param>
    /// <returns>Instance of <see cref="object"/> if instance of <see cref="serviceType"/>
    /// is found; otherwise <b>null</b>.</returns>
    object GetService(Type sourceType, Type serviceType);

    /// <summary>
    /// Gets the service object of the specified type for the specified source object.
    /// </summary>
    /// <param name="source">The source object.</param>
    /// <param name="serviceType">The type of service.</param>
    /// <returns>Instance of <see cref="object"/> if the service is found; otherwise <b>null</b>.</returns>
    object GetService(object source, Type serviceType);
  }
}
