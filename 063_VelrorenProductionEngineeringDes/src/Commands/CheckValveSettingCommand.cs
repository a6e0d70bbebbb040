namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;

    /// <summary>
    /// Sets the setting of a check valve from the menu option text passed as the parameter, and
    /// gives the menu items of the settings that the valve does not have.
    /// </summary>
    public class CheckValveSettingCommand : ICommand
    {
        public static CheckValveSettingCommand Instance { get; } = new CheckValveSettingCommand();

        /// <summary>
        /// The valve that the menu items and Execute act on.
        /// </summary>
        public CheckValve Valve { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return this.Valve != null;
        }

        public void Execute(object parameter)
        {
            var selectedOption = parameter as string;
            CheckValveOptions setting;
            if (selectedOption == CoreStrings.CheckValveOptions_BlockNone)
                setting = CheckValveOptions.None;
            else if (selectedOption == CoreStrings.CheckValveOptions_BlockForward)
                setting = CheckValveOptions.BlockForward;
            else if (selectedOption == CoreStrings.CheckValveOptions_BlockReverse)
                setting = CheckValveOptions.BlockReverse;
            else
                return;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(this.Valve);
                this.Valve.CheckValveSetting = setting;
                transaction.Commit();
            }
        }

        /// <summary>
        /// The menu items that set the valve to each setting it does not have now.
        /// </summary>
        public IEnumerable<MenuItem> GetMenuItems()
        {
            var setting = this.Valve?.CheckValveSetting;
            if (setting != CheckValveOptions.None)
                yield return this.NewMenuItem("checkValveBlockNone", CoreStrings.CheckValveOptions_BlockNone, ImageKey.CheckValveNone);
            if (setting != CheckValveOptions.BlockForward)
                yield return this.NewMenuItem("checkValveBlockForward", CoreStrings.CheckValveOptions_BlockForward, ImageKey.CheckValveForward);
            if (setting != CheckValveOptions.BlockReverse)
                yield return this.NewMenuItem("checkValveBlockReverse", CoreStrings.CheckValveOptions_BlockReverse, ImageKey.CheckValveReverse);
        }

        private MenuItem NewMenuItem(string name, string option, ImageKey image)
        {
            return new MenuItem
            {
                Name = name,
                Header = option,
                Icon = new Image { Source = image.ToImageSource() },
                Command = this,
                CommandParameter = option,
            };
        }
    }
}
