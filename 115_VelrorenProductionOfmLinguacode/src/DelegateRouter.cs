/*
 * Dispatches delegate calls either to an instance supplied at raise time or to a plain multicast
 * chain. Add sorts each delegate by its target: if the target's runtime type is assignable to the
 * routed type, only its method and exact target type are kept; otherwise the delegate joins the
 * unrouted chain. Remove undoes either case. Add, Remove and Raise are synchronized on the router,
 * so they share the list and the chain one call at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// Using reflection, A DelegateRouter will automatically route delegates to the appropriate target instance.
    /// </summary>
    /// <typeparam name="TDelegate"></typeparam>
    public class DelegateRouter<TDelegate>
    {
        private readonly Type _routedType;

        private class TargetMethodInfo
        {
            public readonly MethodInfo Method;
            public readonly Type TargetType;

            public TargetMethodInfo(Delegate actualDelegate)
            {
                Method = actualDelegate.Method;
                // Built only from Add's routed branch, where Target is known to be non-null; the
                // instance itself is not kept, only its runtime type.
                TargetType = actualDelegate.Target.GetType();
            }

            public object Invoke(object targetInstance, object[] args)
            {
                return Method.Invoke(targetInstance, args);
            }
        }

        /// <summary>
        /// Null until the first routed Add; Remove and Raise check for null before using it.
        /// </summary>
        private List<TargetMethodInfo> _targetMethods;
        /// <summary>
        /// Delegate.Combine treats a null first argument as empty, so the first unrouted Add simply
        /// stores that delegate.
        /// </summary>
        private Delegate _unRoutedDelegate;

        public DelegateRouter(Type routedType)
        {
            if (routedType == null)
            {
                throw new ArgumentNullException("routedType");
            }
            _routedType = routedType;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(TDelegate @delegate)
        {
            Delegate actualDelegate = @delegate as Delegate;
            if (actualDelegate == null)
            {
                throw new ArgumentException("Generic type is not a delegate!");
            }

            Type targetType = (actualDelegate.Target != null) ? actualDelegate.Target.GetType() : null;

            // If we find a matching type, lets store this delegate specifically.
            if (targetType != null && _routedType.IsAssignableFrom(targetType))
            {
                // Requirement - Only add a delegate to a given instance type once.
                AllocateTargetMethods();
                // Matching is by method and exact target type, so adding the same method again on
                // another instance of the same class is ignored.
                TargetMethodInfo targetMethodInfo = _targetMethods
                    .FirstOrDefault(tmi =>
                        tmi.Method == actualDelegate.Method && tmi.TargetType == targetType);
                if (targetMethodInfo != null)
                {
                    return;
                }
                _targetMethods.Add(new TargetMethodInfo(actualDelegate));
            }
            else // Otherwise, store the delegate and leave it to be executed unrouted.
            {
                _unRoutedDelegate = Delegate.Combine(_unRoutedDelegate, actualDelegate);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Remove(TDelegate del)
        {
            Delegate actualDelegate = del as Delegate;
            if (actualDelegate == null)
            {
                throw new ArgumentException("Generic type is not a delegate!");
            }

            Type targetType = (actualDelegate.Target != null) ? actualDelegate.Target.GetType() : null;
            if (targetType != null && _routedType.IsAssignableFrom(targetType))
            {
                if (_targetMethods != null)
                {
                    TargetMethodInfo targetMethodInfo = _targetMethods.FirstOrDefault(tmi =>
                        tmi.Method == actualDelegate.Method && tmi.TargetType == targetType);
                    if (targetMethodInfo == null)
                    {
                       return;
                    }
                    _targetMethods.Remove(targetMethodInfo);
                }
            }
            else
            {
                // Delegate.Remove drops the last matching occurrence from the invocation list and
                // yields null once nothing is left.
                _unRoutedDelegate = _unRoutedDelegate = Delegate.Remove(_unRoutedDelegate, actualDelegate);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public object Raise(object targetInstance, params object[] args)
        {
            if (_targetMethods != null && targetInstance != null)
            {
                Type targetType = targetInstance.GetType();

                // Entries are checked in insertion order, and only the first whose target type is
                // assignable from the instance's type is invoked; its result is returned and the
                // unrouted chain is skipped. Example: a delegate added on a Derived instance
                // stores Derived, so raising with a Derived instance matches, while a base-class
                // instance does not and falls through.
                foreach (var targetMethod in _targetMethods.Where(tmi => tmi.TargetType.IsAssignableFrom(targetType)))
                {
                    return targetMethod.Invoke(targetInstance, args);
                }
            }
            if (_unRoutedDelegate != null)
            {
                // DynamicInvoke on a multicast chain runs each delegate in order and returns the
                // last one's result.
                return _unRoutedDelegate.DynamicInvoke(args);
            }
            return null;
        }

        private void AllocateTargetMethods()
        {
			if (_targetMethods == null)
			{
				_targetMethods = new List<TargetMethodInfo>();
			}
        }
    }
}
