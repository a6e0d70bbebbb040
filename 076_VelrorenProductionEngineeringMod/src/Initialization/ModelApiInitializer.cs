using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Seabed_SimulationOperation_Writers = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Initialization;

/// <summary>
///     This class implements the initial setup for the model API
/// </summary>
public static class ModelApiInitializer
{
    private static ModelApiInternalModule sLegacyModule;

    /// <summary>
    ///     Initializes the whole model Api
    /// </summary>
    public static void Initialize(bool useInMemoryResultStore = true)
    {
        sLegacyModule = new ModelApiInternalModule();

        var penumError = new Collection<Exception>();
        NuSystem.Instance.InternalSetupBaseInitialize(new ZeelandSystemFactory(), penumError);
        if (penumError.Any())
        {
            throw penumError.First();
        }

        sLegacyModule.Initialize();

        if (useInMemoryResultStore)
        {
            Infrastructure.Basics.ServiceManager.AddService(typeof(IImplResultStoreFactory), new InMemoryResultStoreFactory());
        }
    }

    /// <summary>
    ///     Integrate the model Api against the workspace given by NuSystem.WorkspaceManager.
    /// </summary>
    public static void Integrate(IEnumerable<KeyValuePair<Type, object>> serviceDirectoryAdditions)
    {
        var penumError = new Collection<Exception>();
        NuSystem.Instance.InternalSetupBaseIntegrate(penumError);

        ProductionWorkspace.NuWorkspaceManager = NuSystem.WorkspaceManager;

        if (Infrastructure.Basics.ServiceDirectory.GetService<INuWorkspaceManager>() == null)
        {
            NuSystem.Services.AddService(typeof(INuWorkspaceManager), ProductionWorkspace.NuWorkspaceManager);
        }

        if (penumError.Any())
        {
            throw penumError.First();
        }

        sLegacyModule.Integrate(serviceDirectoryAdditions);
    }

    public static void IntegratePresentation()
    {
        var penumError = new Collection<Exception>();
        NuSystem.Instance.InternalSetupBaseIntegratePresentation(penumError);

        if (penumError.Any())
        {
            throw penumError.First();
        }

        sLegacyModule.IntegratePresentation();
    }

    /// <summary>
    ///     Tear down opens the door for another "cycle". This is the opposite of initialize.
    /// </summary>
    public static void Disintegrate()
    {
        sLegacyModule.Disintegrate();
        NuSystem.Teardown();
    }

    /// <summary>
    ///     Adds the given unit system name to the list of non field unit system names (used in unit conversion while writing back data).
    /// </summary>
    public static void AddNonFieldUnitSystemName(string nonFieldUnitSystemName)
    {
        Seabed_SimulationOperation_Writers.BaseWriter.MetricAndSiUnitSystemNames.Add(nonFieldUnitSystemName);
    }
}
