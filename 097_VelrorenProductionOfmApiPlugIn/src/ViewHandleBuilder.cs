/*
 * Wraps a Windows Forms control or a WPF UIElement in a ViewHandle through a builder whose
 * constructor is internal. The handle keeps the control as a plain object, and two handles are
 * equal when they hold the same control reference.
 */
using System.Windows.Forms;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  public sealed class ViewHandleBuilder
  {
    internal ViewHandleBuilder() { }

    public ViewHandle SetWinformHandle(Control formsControl)
    {
      return new ViewHandle(formsControl);
    }

    public ViewHandle SetUIElementHandle(System.Windows.UIElement wpfControl)
    {
      return new ViewHandle(wpfControl);
    }
  }

  public class ViewHandle
  {
    internal object Control { get; private set; }

    private ViewHandle() { }

    internal ViewHandle(Control formsControl)
    {
      Control = formsControl;
    }

    internal ViewHandle(System.Windows.UIElement wpfControl)
    {
      Control = wpfControl;
    }

    static ViewHandle()
    {
      // NoView holds a null control, so it equals any handle built from a null control.
      NoView = new ViewHandle();
    }

    // Use this instead of null, so that static methods can can return a "not found" 
    // but still conshistent with the ViewHandle type
    public static ViewHandle NoView { get; private set; }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;

      ViewHandle other = obj as ViewHandle;

      if (other == null) return false;

      return (this.Control == other.Control);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
