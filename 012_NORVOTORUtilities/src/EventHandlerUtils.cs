/*
 * Wraps an instance-method EventHandler<E> in a WeakEventHandler closed over the handler's
 * declaring type and E, building that generic type at run time through reflection. Both methods
 * reject null, static and target-less delegates, then call the constructor that takes the handler
 * and an UnregisterCallback<E>. MakeWeak returns the wrapper's Handler delegate, while
 * CreateWeakHandler returns the wrapper itself and passes a null callback.
 */
using System;

namespace NORVOTOR.Utilities
{
   public static class EventHandlerUtils
   {
      public static EventHandler<E> MakeWeak<E>(this EventHandler<E> eventHandler, UnregisterCallback<E> unregister) where E : EventArgs
      {
         if (eventHandler == null)
         {
            throw new ArgumentNullException("eventHandler");
         }

         if (eventHandler.Method.IsStatic || eventHandler.Target == null)
         {
            throw new ArgumentException("Only instance methods are supported.", "eventHandler");
         }

         // The first type argument is the method's declaring type, not the runtime type of Target,
         // so a handler method inherited from a base class closes the wrapper over that base
         // class.
         Type d1 = eventHandler.Method.DeclaringType;
         Type eType = typeof(E);
         var t = typeof(WeakEventHandler<,>).MakeGenericType(new[] { d1, eType });

         var wehandler = t.GetConstructor(new Type[] { typeof(EventHandler<E>), typeof(UnregisterCallback<E>) })
                          .Invoke(new object[] { eventHandler, unregister });
         return ((IWeakEventHandler<E>)wehandler).Handler;
      }

      public static IWeakEventHandler<E> CreateWeakHandler<E>(this EventHandler<E> eventHandler) where E : EventArgs
      {
         if (eventHandler == null)
         {
            throw new ArgumentNullException("eventHandler");
         }

         if (eventHandler.Method.IsStatic || eventHandler.Target == null)
         {
            throw new ArgumentException("Only instance methods are supported.", "eventHandler");
         }

         Type d1 = eventHandler.Method.DeclaringType;
         Type eType = typeof(E);
         var t = typeof(WeakEventHandler<,>).MakeGenericType(new[] { d1, eType });

         return (IWeakEventHandler<E>)t.GetConstructor(new Type[] { typeof(EventHandler<E>), typeof(UnregisterCallback<E>) })
                        .Invoke(new object[] { eventHandler, null });
      }
   }
}
