/*
 * Holds one menu entry for the well optimizer: a header, the command it runs and nested child
 * entries, which start empty, plus an optional group and an active flag that callers set.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class MenuViewModel
  {
    public MenuViewModel(RelayCommand command, string header)
    {
      Command = command;
      Header = header;
      Children = new List<MenuViewModel>();
    }

    public string Header { get; set; }

    public ICommand Command { get; set; }

    public List<MenuViewModel> Children { get; }

    public GroupEntity Group { get; set; }

    public bool IsActive { get; set; }
  }
}
