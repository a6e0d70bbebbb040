using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// An InheritedEventHandler allows non Model-Coordinator developers to create infinitely deep event structures 
    /// with automatic combination of event handlers.
    /// </summary>
    /// <remarks>
    /// Event handler of immediate handlers are combined with the current event handler and passed down to the
    /// immediate inherited.  
    /// You can still remove the event handlers from the list within each toolkit class to update the 
    /// event delegate chain.
    /// 
    /// <example>
    /// class Car 
    ///  {
    ///     public InheritedEventHandler&lt;CarEventArgs> TurnSignal {get;}     // created in constructor
    ///           
    ///     List&lt;Tire> = Tires;                 // immediate inherited collection created in ctor.
    ///     
    ///     constructor {
    ///         Tires.Add(new Tire() 
    ///     }
    ///  }
    /// </example> 
    /// </remarks>
    public class InheritedEventHandler<T>
         where T : EventArgs
    {
         /// <summary>
         /// ImmediateInheritedEventHandlerCallback is used by InheritedEventHandler to retrieve the 
         /// immediate InheritedEventHandlers registered with a delegate.
         /// </summary>
         public delegate IEnumerable<InheritedEventHandler<T>> ImmediateInheritedEventHandlerCallback();
         
         // the immediateInherited callback is required of the Model-Coordinator developer.
         private ImmediateInheritedEventHandlerCallback m_InheritedCallback;

         // local is just a copy of the local event field
         private EventHandler<T> m_Local;
         // combined is the union of local and inherited event fields
         private EventHandler<T> m_Combined;

        #region Constructors

        /// <summary>
         /// An call back method must be provided by any toolkit class to retrieved directly inherited items
         /// in an inheritance hierarchy.
         /// </summary>
         public InheritedEventHandler(ImmediateInheritedEventHandlerCallback immediateInheritedHandlerCallback)
         {
             // The callback is required because every add, remove and push enumerates it; it may
             // return an empty sequence for a leaf type.
             if (immediateInheritedHandlerCallback != null)
             {
                 m_InheritedCallback = immediateInheritedHandlerCallback;
             }
             else
             {
                 throw new ArgumentNullException("immediateInheritedHandlerCallback");
             }
         }
         #endregion

         #region Event Methods
                

         /// <summary>
         /// Allows non Model-Coordinator developer to add local event handlers to an event.
         /// </summary>
         public event EventHandler<T> Event
         {
             // Adding to both fields keeps the combined chain current at this level without
             // calling the callback for this instance; only descendants are recomputed.
             add
             {
                 // add to local list
                 m_Local += value;

                 // automatically combined with inherited event
                 m_Combined += value;

                 // let immediately inherited  handlers know...
                 PushHandlerDown();
             }
             // Removing a delegate that is absent leaves both chains unchanged. A handler added at
             // an ancestor is removed only through that ancestor's event, because each push
             // rebuilds this level's combined chain from the parent's.
             remove
             {
                 // remove the local event handler
                 m_Local -= value;

                 // remove inherited event handlers
                 m_Combined -= value;

                 // let immediately inherited handlers know...
                 PushHandlerDown();
             }
         }

         /// <summary>
         /// Provides access to the immediate inherited event handlers.
         /// </summary>
         protected IEnumerable<InheritedEventHandler<T>> ImmediateInheritedEventHandlers
         {
             get
             {
                 return m_InheritedCallback();
             }
         }

        #endregion

        #region Private Methods

        /// <summary>
        /// Recursion walks the whole derived tree, so every descendant rebuilds its combined chain
        /// from its parent's new combined chain. A cycle in the callbacks would recurse without
        /// end.
        /// </summary>
        private void PushHandlerDown()
         {
             // tell the immediate inherited to combined their local handlers with 
             // our combined handlers.
             foreach (InheritedEventHandler<T> inheritedHandler in ImmediateInheritedEventHandlers)
             {
                 inheritedHandler.CombineHandlers(m_Combined);
                 inheritedHandler.PushHandlerDown();
             }
         }

        /// <summary>
        /// The combined chain is rebuilt from local handlers plus the parent's combined chain,
        /// never appended to, so repeated pushes do not duplicate parent handlers.
        /// </summary>
        private void CombineHandlers(EventHandler<T> inheritedCombined)
        {
            // combine our local handlers...
            m_Combined = (EventHandler<T>)Delegate.Combine(m_Local, inheritedCombined);
        }


        #endregion

        #region Processing Event Binding

        /// <summary>
        /// Allows Model-Coordinator developer to raise the combined event.
        /// </summary>
        internal void RaiseEvent(object caller, T args)
         {
             // The combined chain is null until some handler is attached here or at an ancestor,
             // so raising then is a no-op.
             if (m_Combined != null)
                 m_Combined(caller, args);
         }

         /// <summary>
         /// Allows Model-Coordinator developers to get the event handler, which includes inherited events.
         /// </summary>
         internal EventHandler<T> GetEventHandler()
         {
             // May be null when no handler is attached anywhere up the chain.
             return m_Combined;
         }
        #endregion
    }
}
