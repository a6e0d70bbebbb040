/*
 * Base for authorization managers that holds a set of status subscribers and a lazily created
 * token timer. Derived classes raise status, started and completed notifications through it.
 * Notifications are queued through the registered invoke service rather than called directly, and
 * nothing is raised when no such service is registered. When the timer fires it calls
 * OnTokenValidationPeriodExpired, which derived classes override.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
	public abstract class AuthManagerBase
	{
		/// <summary>
		/// Because this is a HashSet, subscribing the same instance twice still notifies it once
		/// per event.
		/// </summary>
		readonly HashSet<ITokenStatusChanged> _propertyChangedSubscribers = new HashSet<ITokenStatusChanged>();
		private ITokenTimer _timer;

		protected ITokenTimer TokenTimerInstance
		{
			get
			{
				if (_timer != null) return _timer;
				var t= ServiceDirectory.GetService<ITokenTimer>();
				// The timer is created on first use from the registered ITokenTimer factory and
				// bound to OnTokenValidationPeriodExpired; later calls reuse it.
				_timer = t.CreateInstance(OnTokenValidationPeriodExpired);
				return _timer;
			}
		}

		public abstract bool IsAuthorized { get; protected set; }

		public void SubscribeToStatusChange(ITokenStatusChanged instance)
		{
			// A new subscriber is told the current status at once, before it joins the set for
			// later queued events.
			instance.OnAuthorizedStatusChanged(IsAuthorized);
			_propertyChangedSubscribers.Add(instance);
		}

		public void UnSubscribeFromStatusChange(ITokenStatusChanged instance)
		{
			_propertyChangedSubscribers.Remove(instance);
		}

		protected void StopTimer()
		{
			TokenTimerInstance.StopTimer();
		}

		protected void StartTimer(double minutes)
		{
			TokenTimerInstance.StartTimer(minutes);
		}

		protected void DelayedRaiseAuthorizeStatusChangedEvent(bool isAuthorized)
		{
			var invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
			invokeService?.BeginInvoke(() =>
			{
				foreach (var subscriber in _propertyChangedSubscribers)
				{
					subscriber.OnAuthorizedStatusChanged(isAuthorized);
				}
			},
			PipesimDispatcherPriority.Normal);
		}

		protected void DelayAuthorizeStartedEvent()
		{
			var invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
			invokeService?.BeginInvoke(() =>
			{
				foreach (var subscriber in _propertyChangedSubscribers)
				{
					subscriber.OnNewAuthorizationStarted();
				}
			},
			PipesimDispatcherPriority.Normal);
		}

		protected void DelayAuthorizeCompletedEvent(ITokenInfo tokenInfo)
		{
			var invokeService = ServiceDirectory.GetService<IInvokeMethodService>();
			invokeService?.BeginInvoke(() =>
			{
				// Of the three events, only this one catches subscriber exceptions; a throwing
				// handler ends the loop for the remaining subscribers and is logged.
				try
				{
					foreach (var subscriber in _propertyChangedSubscribers)
					{
						subscriber.OnNewAuthorizationCompleted(tokenInfo);
					}
				}
				catch (System.Exception e)
				{
					NuLogger.Error("OnNewAuthorizationCompleted threw exception: " + e.Message);
				}
			},
			PipesimDispatcherPriority.Normal);
		}

		protected virtual void OnTokenValidationPeriodExpired()
		{
		}
	}
}
