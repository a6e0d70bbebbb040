namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    /// <summary>
    /// Looks at one line of a process's output.
    /// </summary>
    internal interface IFilter
    {
        void Apply(string text);
    }
}
