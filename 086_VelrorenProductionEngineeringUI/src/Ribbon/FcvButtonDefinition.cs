/*
 * Large ribbon button whose FireElementClicked override raises ElementClicked, passing the click
 * parameter wrapped in DataEventArgs.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.UI.Ribbon
{
  public class FcvButtonDefinition : ButtonDefinition
  {
    public FcvButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isDraggable) :
      base(label, command, commandParameter, imageKey, toolTip, isDraggable, ButtonSize.Large)
    {
    }

    internal event EventHandler<DataEventArgs<object>> ElementClicked;

    internal override void FireElementClicked(object parameter)
    {
      // The null check means a click with no subscribers raises nothing instead of throwing.
      if (ElementClicked != null) ElementClicked(this, new DataEventArgs<object>(parameter));
    }
  }
}
