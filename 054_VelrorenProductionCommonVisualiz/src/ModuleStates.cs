using System;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// A state the module can be in, such as the default state or a tool's state.
    /// </summary>
    public interface IModuleState
    {
    }

    /// <summary>
    /// The way into a state, registered with the module state manager under the state's id.
    /// </summary>
    public interface IModuleStateTransition
    {
    }

    /// <summary>
    /// The state the module returns to when no tool is active.
    /// </summary>
    public interface IDefaultModuleState : IManagedModuleState
    {
    }

    /// <summary>
    /// The way into the default state, registered under the default id.
    /// </summary>
    public interface IDefaultStateTransition : IModuleStateTransition<IDefaultModuleState>
    {
    }

    public sealed class DefaultState : ManagedState, IDefaultModuleState
    {
    }
}
