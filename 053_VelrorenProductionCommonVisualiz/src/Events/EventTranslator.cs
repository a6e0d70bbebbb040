/*
 * Keeps the interactions installed on a translator and runs actions over them. Each Install
 * appends the interaction and then calls the derived OnInstalled hook, and the first disposing
 * call disposes every interaction in the list.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// My Event translator.
    /// </summary>
    internal abstract class EventTranslator<T> : EventTranslator, IEventTranslator<T> where T : IInteraction
    {
        private readonly List<T> _interactions;
        private bool _isDisposed;

        protected abstract void OnInstalled(T interaction);

        protected EventTranslator()
        {
            _interactions = new List<T>();
        }

        /// <summary>
        /// Duplicates are not checked, so installing one interaction twice stores it twice and runs
        /// OnInstalled twice.
        /// </summary>
        public void Install(T interaction)
        {
            _interactions.Add(interaction);
            OnInstalled(interaction);
        }

        protected void Apply(Action<T> action)
        {
            _interactions.ForEach(action);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Later Dispose calls skip the interactions, but the base Dispose still runs on every
            // call.
            if (!_isDisposed)
            {
                _isDisposed = true;
                if (isDisposing)
                {
                    Apply(interaction => interaction.Dispose());
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
