/*
 * Tracks the active context and the input context as DurableIds, exposes synchronous and
 * asynchronous progress entries, and passes state-changed events to subscribers typed by their
 * event-args class. Callers hand over the workspace through WorkspaceReady and can install an
 * input context filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IStateService
	{
		DurableId ActiveContext { get; }
		IEnumerable<DurableId> InputContext { get; }
		void SetInputContext(IEnumerable<DurableId> droids, object sender);
		void SetInputContext(DurableId droid, object sender);
		void SetJunctionConvertedTo(DurableId droid, object sender);

		bool IsInputContext(DurableId droid);

		IProgressEntry SynchronousProgress { get; }
		IEnumerable<IProgressEntry> AsynchronousProgress { get; }
		event System.EventHandler<NotifyCollectionChangedEventArgs> AsynchronousProgressChanged;

		/// <summary>
		/// Looks up an asynchronous progress entry by id, creating it when absent; changes to that
		/// set surface through AsynchronousProgressChanged.
		/// </summary>
		IProgressEntry GetOrCreateAsynchronousProgress(string id);

		void FireStateChangedEvent(ActionEventArgs<string, object, object> eventArgs);

		/// <summary>
		/// Subscriptions are keyed by the event-args type T; the second overload adds a
		/// keepSubscriberReferenceAlive switch.
		/// </summary>
		void Subscribe<T>(Action<T> action) where T : ActionEventArgs<string, object, object>;
		void Subscribe<T>(Action<T> action, bool keepSubscriberReferenceAlive) where T : ActionEventArgs<string, object, object>;
		void Unsubscribe<T>(Action<T> action) where T : ActionEventArgs<string, object, object>;

		void WorkspaceReady( IProductionWorkspace workspace );
		void SetInputContextFilter(IInputContextFilter selectionFilter);
	}
}
