/*
 * Holds unit settings and a bundle of unit services. UnitServiceSettingsImpl stores the current
 * catalog, UI system and invariant system, and raises SettingsChanged whenever one of them is set
 * to a different reference. UnitSystem creates its own UnitServiceImpl and
 * ExtensibleUnitServiceImpl and either takes settings from the caller or builds defaults from the
 * "OSDD" catalog, with "Canonical" as invariant system and "Metric" as UI system. Disposing a
 * UnitSystem disposes both services and sets their fields to null.
 */
namespace Velroren.Ocean.Units.Impl
{
	using System;
	using System.Runtime.CompilerServices;
	using Velroren.Ocean.Units;
	using Velroren.Ocean.Units.Extensible;
	using Velroren.Ocean.Units.Extensible.Impl;

	internal class UnitServiceSettingsImpl : IUnitServiceSettings
	{
		public UnitServiceSettingsImpl()
		{
		}

		public virtual IUnitCatalog CurrentCatalog
		{
			get
			{
				return this.currentCatalog;
			}
			set
			{
				// Compares references, so assigning the same object again raises nothing, while a
				// different but equal object raises the event; null replaced by null raises
				// nothing.
				if (!object.ReferenceEquals(this.currentCatalog, value))
				{
					this.currentCatalog = value;
					// The arguments carry no data, so handlers cannot tell which of the three
					// properties changed and must read them back.
					UnitSettingsEventArgs unitSettingsEventArg = new UnitSettingsEventArgs();
					// Reading the delegate into a local first means a handler removed on another
					// thread between the null check and the call cannot cause a null invocation.
					EventHandler<UnitSettingsEventArgs> eventHandler = this.changedHandlers;
					if (eventHandler != null)
					{
						eventHandler(this, unitSettingsEventArg);
					}
				}
			}
		}

		public virtual IUnitSystem CurrentUISystem
		{
			get
			{
				return this.currentUISystem;
			}
			set
			{
				if (!object.ReferenceEquals(this.currentUISystem, value))
				{
					this.currentUISystem = value;
					UnitSettingsEventArgs unitSettingsEventArg = new UnitSettingsEventArgs();
					EventHandler<UnitSettingsEventArgs> eventHandler = this.changedHandlers;
					if (eventHandler != null)
					{
						eventHandler(this, unitSettingsEventArg);
					}
				}
			}
		}

		public virtual IUnitSystem InvariantSystem
		{
			get
			{
				return this.invariantSystem;
			}
			set
			{
				if (!object.ReferenceEquals(this.invariantSystem, value))
				{
					this.invariantSystem = value;
					UnitSettingsEventArgs unitSettingsEventArg = new UnitSettingsEventArgs();
					EventHandler<UnitSettingsEventArgs> eventHandler = this.changedHandlers;
					if (eventHandler != null)
					{
						eventHandler(this, unitSettingsEventArg);
					}
				}
			}
		}

		/// <summary>
		/// Forwards to the private event, whose accessors are synchronized.
		/// </summary>
		public virtual event EventHandler<UnitSettingsEventArgs> SettingsChanged
		{
			add
			{
				this.changed += value;
			}
			remove
			{
				this.changed -= value;
			}
		}

        private event EventHandler<UnitSettingsEventArgs> changed
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler; raising the event reads the field without that lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandlers = (EventHandler<UnitSettingsEventArgs>)Delegate.Combine(this.changedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandlers = (EventHandler<UnitSettingsEventArgs>)Delegate.Remove(this.changedHandlers, value);
            }
        }

		private IUnitCatalog currentCatalog;

		private IUnitSystem currentUISystem;

		private IUnitSystem invariantSystem;

		private EventHandler<UnitSettingsEventArgs> changedHandlers;
	}

	internal class UnitSystem : IDisposable
	{
		public UnitSystem(IUnitServiceSettings unitServiceSettings)
		{
			this.unitService = new UnitServiceImpl();
			this.extensibleUnitService = new ExtensibleUnitServiceImpl();
			this.unitServiceSettings = unitServiceSettings;
		}

		/// <summary>
		/// The parameterless constructor depends on this initializer, because it calls GetCatalog
		/// on unitService without assigning the field itself.
		/// </summary>
		private IUnitService unitService = new UnitServiceImpl();

		private IExtensibleUnitService extensibleUnitService = new ExtensibleUnitServiceImpl();

		private IUnitServiceSettings unitServiceSettings;

		/// <summary>
		/// Each setter below raises SettingsChanged, but no handler can be attached yet because the
		/// settings object is still local. GetCatalog throws NotFoundException if no catalog was
		/// loaded.
		/// </summary>
		public UnitSystem()
		{
			UnitServiceSettingsImpl unitServiceSettingsImpl = new UnitServiceSettingsImpl();
			IUnitCatalog catalog = this.unitService.GetCatalog("OSDD");
			unitServiceSettingsImpl.CurrentCatalog = catalog;
			IUnitSystem system = catalog.GetSystem("Canonical");
			unitServiceSettingsImpl.InvariantSystem = system;
			IUnitSystem unitSystem1 = catalog.GetSystem("Metric");
			unitServiceSettingsImpl.CurrentUISystem = unitSystem1;
			this.unitServiceSettings = unitServiceSettingsImpl;
		}

		/// <summary>
		/// Both services are disposed and cleared, so a second Dispose finds null and does nothing,
		/// and the UnitService and ExtensibleUnitService properties return null afterwards.
		/// </summary>
		private void ReleaseServices()
		{
			IDisposable disposable = this.unitService;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			this.unitService = null;
			IDisposable disposable1 = this.extensibleUnitService;
			if (disposable1 != null)
			{
				disposable1.Dispose();
			}
			this.extensibleUnitService = null;
		}

		public IUnitService UnitService
		{
			get
			{
				return this.unitService;
			}
		}

		public IExtensibleUnitService ExtensibleUnitService
		{
			get
			{
				return this.extensibleUnitService;
			}
		}

		public IUnitServiceSettings UnitServiceSettings
		{
			get
			{
				return this.unitServiceSettings;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseServices();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
