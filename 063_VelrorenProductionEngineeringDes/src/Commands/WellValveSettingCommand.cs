using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Commands
{
  /// <summary>
  /// Sets the check valve of wellHead from the menu option text passed as the parameter.
  /// </summary>
  public class WellValveSettingCommand : ICommand
  {

    private WellHead _wellHead;
    public bool CanExecute(object parameter)
    {
      // Always enabled, even while wellHead is still null.
      return true;
    }

    /// <summary>
    /// Must be assigned before Execute runs with a matching option, since each branch locks and
    /// writes it.
    /// </summary>
    public WellHead wellHead
    {
      get { return _wellHead; }
      set { _wellHead = value; }
    }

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

    public void Execute(object parameter)
    {
      // Non-string parameters and strings matching none of the three option labels leave the valve
      // unchanged.
      if (parameter is string)
      {
        string selectedOption = parameter as string;
        if (selectedOption == CoreStrings.CheckValveOptions_BlockNone)
        {
          using (INuTransaction transaction = NuDataManager.NewTransaction())
          {
            // The well head is locked inside the transaction before its setting changes, then
            // committed.
            transaction.Lock(wellHead);
            wellHead.CheckValveSetting = CheckValveOptions.None;
            transaction.Commit();
          }
        }
        else if (selectedOption == CoreStrings.CheckValveOptions_BlockForward)
        {
          using (INuTransaction transaction = NuDataManager.NewTransaction())
          {
            transaction.Lock(wellHead);
            wellHead.CheckValveSetting = CheckValveOptions.BlockForward;
            transaction.Commit();
          }
        }
        else if (selectedOption == CoreStrings.CheckValveOptions_BlockReverse)
        {
          using (INuTransaction transaction = NuDataManager.NewTransaction())
          {
            transaction.Lock(wellHead);
            wellHead.CheckValveSetting = CheckValveOptions.BlockReverse;
            transaction.Commit();
          }
        }
      }
    }
  }
}
