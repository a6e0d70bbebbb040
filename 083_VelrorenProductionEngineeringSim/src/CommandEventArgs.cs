using System;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>A run or restart request of a task view: a handler clears Continue to stop it.</summary>
    public class CommandEventArgs : EventArgs
    {
        public bool Continue { get; set; } = true;
    }
}
