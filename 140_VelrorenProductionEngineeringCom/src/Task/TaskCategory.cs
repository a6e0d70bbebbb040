namespace Velroren.Production.Engineering.Common
{
    /// <summary>The kind of a task: a simulation on the model, or a step of a guided workflow.</summary>
    public enum TaskCategory
    {
        Simulation,
        Guided,
        WorkflowTask
    }
}
