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
// The bases of the steps in Impl/Upgrade: each step overrides GetCommands(ISqlEngine) and uses
// Version, ErrorAction, Actions and Execute(ISqlEngine, Version) as SqlUpgradeActionBase has them.
global using UpgradeSqlCommandTask = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using BaseUpgradeCommand = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using BasicSqlDatabaseUpgradeScript = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using SqlUpgradeStep = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using AbstractCommandBuilder = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using BaseUpgradeSdsCommand = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
global using MetaModelUpgrade = Velroren.Production.Engineering.Model.StandardDomain.Impl.SqlUpgradeActionBase;
// The model's texts under the short name: callers read ResourceStrings.X for texts and property
// names that CoreResourceStrings holds (Efficiency, Wellbore, ... and the validation messages).
global using ResourceStrings = Velroren.Production.Engineering.Model.StandardDomain.CoreResourceStrings;
// The contract class of the same active object (Impl/IImplResultsEventBatchActorContract.cs) names
// it so: it declares exactly IQueuingActiveObject's members.
global using IImplResultsEventBatchActor = Velroren.Production.Engineering.Model.StandardDomain.Impl.IQueuingActiveObject;
// UpgradeAction(Version, string[]) wraps its fixed commands in this step: DatabaseUpgradeImpl
// (Impl/StandardDomain.cs) is the step built from static commands.
global using kbxvxj_b0ftpmd9upy5 = Velroren.Production.Engineering.Model.StandardDomain.Impl.DatabaseUpgradeImpl;
// StandardDomainModule registers it as the IResultService and disposes it: ResultServiceImpl.
global using xm6gm6cw7uhiw = Velroren.Production.Engineering.Model.StandardDomain.Impl.ResultServiceImpl;
// StandardDomainModule registers it as IArchiveService and IJsonVersionInfoProvider: FileArchiveManager.
global using n_msp0pi9nbxf2 = Velroren.Production.Engineering.Model.StandardDomain.FileArchiveManager;
// The literals a writer writes with (LineSeparator): ILiteralsProvider.
global using f5x6xxi5lldve2jjxol8gn9 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ILiteralsProvider;
// The fluids writer a black oil fluid writer is built with (new BlackOilFluidWriter(fluid, this) in BaseFluidsWriter).
global using pczxcbb8b4gn = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseFluidsWriter;
