/*
 * A disposable key interaction: Start receives the key, then Commit finishes with no arguments.
 */
using System;
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IKeyPressInteraction : IInteraction, IDisposable
    {
        void Start(Key key);
        void Commit();
    }
}
