namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>The keys under which the state service announces the desktop's state changes.</summary>
    public class StateStore
    {
        public static StateStore Instance { get; } = new StateStore();

        /// <summary>The key of the change of the current model.</summary>
        public string CurrentModel { get; } = "CurrentModel";
    }
}
