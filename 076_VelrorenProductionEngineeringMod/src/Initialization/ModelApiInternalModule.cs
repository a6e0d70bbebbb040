/*
 * Drives a fixed list of six legacy modules through a lifecycle. The constructor registers the
 * modules and one domain-model and implementation pair. Initialize, Integrate and
 * IntegratePresentation then forward to each module in list order. Integrate first adds
 * caller-supplied services to NuSystem.Services and records their types, so Disintegrate can
 * remove them before disintegrating the modules. Dispose disposes the modules in reverse list
 * order and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Initialization;

/// <summary>
///     Implementation part of ModelApiInitializer.
/// </summary>
public class ModelApiInternalModule
{
    private readonly List<ILegacyModule> legacyModules;

    /// <summary>
    /// Holds only the service types added through Integrate, so Disintegrate removes those and
    /// leaves services registered elsewhere untouched.
    /// </summary>
    private readonly HashSet<Type> fPenumNuSystemServicesAddedByLifecycle = new HashSet<Type>();

    public ModelApiInternalModule()
    {
        legacyModules = new List<ILegacyModule>
        {
            new DataSourceServiceModule(),
            new OdtObjectHostingModule(),
            new DomainObjectHostingModule(),
            new Module(),
            new SeabedImplModule(),
            new StandardDomainModule()
        };

        foreach (var legacyModule in legacyModules)
        {
            // Each module also goes into LegacyModules, a collection separate from the private
            // list above.
            LegacyModules.Add(legacyModule);
        }

        OdtObjectHostingModule.RegisterDomainModelAndImplementation(typeof(Module), typeof(SeabedImplModule));
    }

    /// <summary>
    ///     Tear down opens the door for another "cycle". This is the opposite of initialize.
    /// </summary>
    public void Disintegrate()
    {
        foreach (var type in fPenumNuSystemServicesAddedByLifecycle)
        {
            NuSystem.Services.RemoveService(type);
        }

        // Clearing the set lets a later Integrate cycle start tracking from empty.
        fPenumNuSystemServicesAddedByLifecycle.Clear();

        foreach (var legacyModule in legacyModules)
        {
            legacyModule.Disintegrate();
        }
    }

    /// <summary>
    ///     Used to initialize stuff for this model api.
    /// </summary>
    public void Initialize()
    {
        foreach (var legacyModule in legacyModules)
        {
            legacyModule.Initialize();
        }
    }

    /// <summary>
    ///     Used to integrate with the mothership.
    /// </summary>
    public void Integrate(IEnumerable<KeyValuePair<Type, object>> serviceDirectoryAdditions)
    {
        if (serviceDirectoryAdditions == null)
        {
            throw new ArgumentNullException(nameof(serviceDirectoryAdditions));
        }

        // Entries are checked one at a time, so entries before a null key or value are already
        // added and tracked when the exception is thrown.
        foreach (var entry in serviceDirectoryAdditions)
        {
            if (entry.Key == null)
            {
                throw new ArgumentException("Service type can not be null", nameof(serviceDirectoryAdditions));
            }

            if (entry.Value == null)
            {
                throw new ArgumentException("Service object can not be null", nameof(serviceDirectoryAdditions));
            }

            // The type is recorded before AddService runs, so it is still tracked for removal if
            // that call throws.
            fPenumNuSystemServicesAddedByLifecycle.Add(entry.Key);
            NuSystem.Services.AddService(entry.Key, entry.Value);
        }

        foreach (var legacyModule in legacyModules)
        {
            legacyModule.Integrate();
        }
    }

    /// <summary>
    ///     Used to integrate with the presentation pipeline.
    /// </summary>
    public void IntegratePresentation()
    {
        foreach (var legacyModule in legacyModules)
        {
            legacyModule.IntegratePresentation();
        }
    }

    public void Dispose()
    {
        // Each module must implement IDisposable, or the cast throws InvalidCastException partway
        // through the loop.
        foreach (var module in LegacyDisintegrationOrder)
        {
            ((IDisposable)module).Dispose();
        }
        legacyModules.Clear();
    }

    private List<ILegacyModule> LegacyDisintegrationOrder
    {
        get
        {
            // Reversing a copy leaves legacyModules in its original order; with the six modules,
            // StandardDomainModule is disposed first and DataSourceServiceModule last.
            var order = legacyModules.ToList();
            order.Reverse();
            return order;
        }
    }
}
