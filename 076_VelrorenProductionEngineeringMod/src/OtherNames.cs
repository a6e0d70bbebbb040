// Written for the build: names that callers give types of this assembly under another (scrambled)
// name. Each alias names the type whose place the callers show it stands for.

// Impl/UpgradeAction.cs implements it with Version, Actions and Execute(ISqlEngine).
global using hv9v202n_l0rygzv89o = Velroren.Production.Engineering.Model.StandardDomain.Impl.IVersionUpdateAction;
// The actions of an update step: SqlUpgradeActionBase implements it with Execute(ISqlEngine, Version).
global using f9i68z7qdn89uu = Velroren.Production.Engineering.Model.StandardDomain.Impl.IVersionAction;
// The base of the upgrade steps in Impl/Upgrade, which override GetCommands(ISqlEngine).
global using stw5vwm_g06r5 = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
// [Eskapade.NotNull] on accessor parameters: the annotations package's NotNull.
global using Eskapade = JetBrains.Annotations;
// `(NuState)part.State & NuState.Removed`: the parts' DataObjectStates.
global using NuState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObjectStates;
// The result service's active object: Impl/StandardDomain.cs implements it with the members of
// IQueuingActiveObject (scopes and the queued results, items and cleared tasks).
global using IImplResultService = Velroren.Production.Engineering.Model.StandardDomain.Impl.IQueuingActiveObject;
// The licence service's active object: ActiveLicenseHandler implements the two members of
// ILicenseStatusProvider (InitializeLicenseStatus, LicenseIsValid).
global using IActiveLicenseService = Velroren.Production.Engineering.Model.StandardDomain.ILicenseStatusProvider;
