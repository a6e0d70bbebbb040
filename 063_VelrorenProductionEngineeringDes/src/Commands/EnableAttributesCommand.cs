/*
 * Turns the IsActive flag of model items on or off; whether it turns them on or off is fixed when
 * the command is created. Execute accepts either a collection of DurableIds or a single NamedItem,
 * resolves each id and changes every eligible item inside one NuDataManager transaction. Junction
 * and Flowline items are skipped. CreateCommand returns EnableAttributesCommand when a well is
 * supplied, which is enabled only while that well reports IsGood; otherwise it returns the
 * always-enabled base command.
 */
namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;

    internal class EnableAttributesCommand : ItemActivationCommand
    {
        /// <summary>
        /// Must be non-null, because CanExecute dereferences it; CreateCommand only builds this
        /// type with a non-null well.
        /// </summary>
        private readonly WellHead _well;

        public EnableAttributesCommand(bool activate, WellHead well)
            : base(activate)
        {
            this._well = well;
        }

        #region Overrides of ItemActivationCommand

        public override bool CanExecute(object parameter)
        {
            // Only the enabled state is overridden; Execute is inherited unchanged and ignores
            // _well.
            return this._well.IsGood;
        }

        #endregion
    }

    internal class ItemActivationCommand : ICommand
    {
        private readonly bool _activate;
        #region Fields

        /// <summary>
        /// Matching uses the exact runtime type from GetType, so types derived from Junction or
        /// Flowline are not excluded.
        /// </summary>
        private readonly HashSet<Type> _excludedTypes = new HashSet<Type> { typeof(Junction), typeof(Flowline) };

        #endregion

        public ItemActivationCommand(bool activate)
        {
            this._activate = activate;
        }

        #region Implementation of ICommand

        /// <summary>
        /// A null well yields a plain ItemActivationCommand, which is always enabled.
        /// </summary>
        public static ICommand CreateCommand(bool activate, WellHead well)
        {
            if (well != null)
            {
                return new EnableAttributesCommand(activate, well);
            }
            return new ItemActivationCommand(activate);
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Relies on WPF's CommandManager requery, so button state refreshes only when WPF suggests
        /// a requery.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public void Execute(object equipment)
        {
            if (equipment != null)
            {
                IEnumerable<DurableId> ids = equipment as IEnumerable<DurableId>;
                // Any other parameter type leaves ids null, and nothing happens.
                if (ids == null && equipment is NamedItem)
                {
                    ids = new DurableId[] { (equipment as NamedItem).DurableId };
                }

                if (ids != null)
                {
                    // All changes commit together; Commit runs even if no id resolved to an
                    // eligible item.
                    using (var t = NuDataManager.NewTransaction())
                    {
                        foreach (var durableId in ids)
                        {
                            NamedItem well = (FacadeAccessor.Resolve<ModelItem>(durableId) as NamedItem);
                            // Ids that resolve to null or to something that is not a NamedItem are
                            // silently skipped.
                            if (well != null && !this._excludedTypes.Contains(well.GetType()))
                            {
                                // The item is locked in the transaction before IsActive is
                                // written.
                                t.Lock(well);
                                well.IsActive = this._activate;
                            }
                        }

                        t.Commit();
                    }
                }
            }
        }

        #endregion
    }
}
