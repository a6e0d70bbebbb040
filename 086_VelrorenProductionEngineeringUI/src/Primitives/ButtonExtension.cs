/*
 * Registers an attached bool property, IsTool, that any DependencyObject can carry; GetIsTool and
 * SetIsTool read and write it through the property system, and it reads false until set.
 */
using System.Windows;

namespace Velroren.Production.Engineering.UI.Primitives
{
  public class ButtonExtension : DependencyObject
  {
    public static bool GetIsTool(DependencyObject obj)
    {
      return (bool)obj.GetValue(IsToolProperty);
    }

    public static void SetIsTool(DependencyObject obj, bool value)
    {
      obj.SetValue(IsToolProperty, value);
    }

    // Using a DependencyProperty as the backing store.
    public static readonly DependencyProperty IsToolProperty = DependencyProperty.RegisterAttached("IsTool", typeof(bool), typeof(ButtonExtension));

  }
}
