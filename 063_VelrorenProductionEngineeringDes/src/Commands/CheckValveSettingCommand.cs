using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// Sets the check valve setting of Valve to the option passed as the parameter. Its menu items
    /// offer every setting but the valve's current one.
    /// </summary>
    public class CheckValveSettingCommand : ICommand
    {
        public static CheckValveSettingCommand Instance { get; } = new CheckValveSettingCommand();

        /// <summary>Must be assigned before the menu items are built and the command runs.</summary>
        public CheckValve Valve { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return Valve != null && parameter is CheckValveOptions;
        }

        public void Execute(object parameter)
        {
            if (Valve == null || !(parameter is CheckValveOptions option))
            {
                return;
            }

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(Valve);
                Valve.CheckValveSetting = option;
                transaction.Commit();
            }
        }

        public IEnumerable<MenuItem> GetMenuItems()
        {
            if (Valve == null)
            {
                yield break;
            }

            var setting = Valve.CheckValveSetting;
            if (setting != CheckValveOptions.None)
                yield return CreateMenuItem("checkValveBlockNone", CoreStrings.CheckValveOptions_BlockNone, ImageKey.CheckValveNone, CheckValveOptions.None);
            if (setting != CheckValveOptions.BlockForward)
                yield return CreateMenuItem("checkValveBlockForward", CoreStrings.CheckValveOptions_BlockForward, ImageKey.CheckValveForward, CheckValveOptions.BlockForward);
            if (setting != CheckValveOptions.BlockReverse)
                yield return CreateMenuItem("checkValveBlockReverse", CoreStrings.CheckValveOptions_BlockReverse, ImageKey.CheckValveReverse, CheckValveOptions.BlockReverse);
            if (setting != CheckValveOptions.Off)
                yield return CreateMenuItem("checkValveOff", CoreStrings.CheckValveOptions_Off, ImageKey.CheckValveOff, CheckValveOptions.Off);
        }

        private MenuItem CreateMenuItem(string name, string header, ImageKey image, CheckValveOptions option)
        {
            return new MenuItem
            {
                Name = name,
                Header = header,
                Icon = new Image { Source = image.ToImageSource() },
                Command = this,
                CommandParameter = option,
            };
        }
    }
}
