using System;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Commands
{
  /// <summary>
  /// Converts a well head to the well type fixed at construction; the command parameter must be the
  /// WellHead.
  /// </summary>
  public class WellTypeCommand : ICommand
  {
    private readonly WellType _wellTypeToConvertTo;

    public WellTypeCommand(WellType convertTo) { _wellTypeToConvertTo = convertTo; }

    public bool CanExecute(object parameter)
    {
      var well = parameter as WellHead;
      if(well == null || !well.IsGood) {
        return false;
      }
      // Only link connections are checked; a well linked to a producer cannot become an injector,
      // and the reverse.
      var upstreamConns = well.GetConnections().Where(x => x.IsLink);
      switch(_wellTypeToConvertTo) {
        case WellType.Injection:
          bool hasProducerConnection = upstreamConns.Any(
            x => PresentationService.GetType(x.StartEquipment) == ModelItemType.Producer
            || PresentationService.GetType(x.EndEquipment) == ModelItemType.Producer);
          return !hasProducerConnection;
        case WellType.Production:
          bool hasInjectorConnection = upstreamConns.Any(
            x => PresentationService.GetType(x.StartEquipment) == ModelItemType.Injector
            || PresentationService.GetType(x.EndEquipment) == ModelItemType.Injector);
          return !hasInjectorConnection;
        case WellType.NoWell:
          return true;
        // Any WellType value other than the three handled throws rather than enabling the command.
        default: throw new ArgumentOutOfRangeException();
      }
    }

    public event EventHandler CanExecuteChanged
    {
      // Enabled state is requeried through CommandManager, so the UI re-evaluates CanExecute on
      // its own triggers.
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public void Execute(object parameter)
    {
      var well = parameter as WellHead;
      if(well == null) {
        return;
      }
      var wellTypeChangeService = ServiceDirectory.GetService<IWellTypeChangeService>();
      // With no change service registered the change goes ahead without confirmation; a false
      // answer cancels it.
      if(wellTypeChangeService != null
         && !wellTypeChangeService.ProceedWithWellTypeChange(well, _wellTypeToConvertTo)) {
        return;
      }
      // Execute does not recheck IsGood or connection rules, so callers rely on CanExecute having
      // been honoured.
      TransactionHelper.InsideTransaction(well, transaction => {
        well.WellType = _wellTypeToConvertTo;
      });
      // The flow path is refreshed after the transaction, once the new well type is in place.
      well.RefreshFlowPath();
    }
  }
}
