/*
 * Medium-size ribbon menu entry that can be checkable. The constructor subscribes to the entry's
 * own property changes so toggling IsChecked swaps the small icon to a check mark, and
 * ResultCommandParameter pairs the parameter with the check state for checkable entries.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.UI.Ribbon
{
  public class MenuItemDefinition : ButtonDefinition
  {
    /// <summary>
    /// Turns the ImageKey into small and large sources, or nulls when no key is given.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
    public MenuItemDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isCheckable = false)
  : this(label, command, commandParameter, 
    imageKey != null ? imageKey.ToImageSource(ImageSizes.Small) : null,
    imageKey != null ? imageKey.ToImageSource(ImageSizes.Large) : null,
    toolTip,
    isCheckable)
  {

  }

    public MenuItemDefinition(string label, ICommand command, object commandParameter, ImageSource smallImage, ImageSource largeImage, string toolTip, bool isCheckable = false)
      : base(label, command, commandParameter, smallImage, largeImage, toolTip, false, ButtonSize.Medium)
    {
      IsCheckable = isCheckable;
      // This self-subscription drives the check icon in MenuItemDefinition_PropertyChanged.
      RegisterSubscription(new NotifyPropertyChangedSubscription(this, MenuItemDefinition_PropertyChanged, false));
    }

    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Data model properties.")]
    public bool IsCheckable { get; private set; }

    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Data model properties.")]
    public bool IsFirstItemInCategory
    {
      get
      {
        return _isFirstItemInCategory;
      }
      set
      {
        if (_isFirstItemInCategory != value)
        {
          _isFirstItemInCategory = value;
          OnPropertyChanged("IsFirstItemInCategory");
        }
      }
    }

    public override object ResultCommandParameter
    {
      get
      {
        // For a checkable entry with parameter "ShowGrid" and IsChecked true the command gets
        // KeyValuePair("ShowGrid", true); a null parameter or a non-checkable entry passes the
        // parameter unchanged.
        if (CommandParameter != null && IsCheckable)
        {
          return new System.Collections.Generic.KeyValuePair<string, object>(CommandParameter.ToString(), IsChecked);
        }
        return CommandParameter;
      }
    }

    private void MenuItemDefinition_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // If item isn't checkable.
      if (!IsCheckable)
      {
        return;
      }

      // Small icon.
      if (e.PropertyName == "IsChecked")
      {
        // Checked shows the check icon; unchecked clears the small icon, replacing any icon given
        // at construction.
        SmallIcon = IsCheckable && IsChecked ? ImageKey.Checked.ToImageSource(ImageSizes.Small) : null;
      }
    }

    #region [-- Members --]

    private bool _isFirstItemInCategory;

    #endregion
  }
}
