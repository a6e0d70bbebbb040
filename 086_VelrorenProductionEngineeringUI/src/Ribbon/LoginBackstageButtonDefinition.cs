/*
 * Backstage button that switches between login and logout appearance as the authentication state
 * changes. The constructor registers for status callbacks with the IAuthManager service when one
 * is available; OnAuthorizedStatusChanged then swaps icons, tooltip and label on the definition
 * and copies them onto Actipro buttons already built. ActiproButton builds its control lazily with
 * values copied rather than bound, which is why later state changes are pushed by hand.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.UI.Ribbon
{
  [ExcludeFromCodeCoverage]
  public class LoginBackstageButtonDefinition : BackstageButtonDefinition, ITokenStatusChanged
  {
    private ActiproSoftware.Windows.Controls.Ribbon.Controls.Button _button;
    /// <summary>
    /// Both icons are resolved once per instance and reused on every status change.
    /// </summary>
    private readonly ImageSource LoginIcon = ImageKey.Login.ToImageSource(ImageSizes.Small);
    private readonly ImageSource LogoutIcon = ImageKey.Logout.ToImageSource(ImageSizes.Small);
    private readonly HashSet<ActiproSoftware.Windows.Controls.Ribbon.Controls.Button> _buttons =
        new HashSet<ActiproSoftware.Windows.Controls.Ribbon.Controls.Button>();

    public LoginBackstageButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip)
      : base(label, command, commandParameter, imageKey, toolTip)
  {
    // Without a registered IAuthManager no callbacks arrive and the button keeps its constructed
    // label and icons.
    IAuthManager auth = ServiceDirectory.GetService<IAuthManager>();
    if (auth != null)
    {
      auth.SubscribeToStatusChange(this);
    }
    }

    public void OnAuthorizedStatusChanged(bool canExecute)
    {
      // True offers logout, false offers login.
      if (canExecute)
      {
        LargeIcon = LogoutIcon;
        SmallIcon = LogoutIcon;
        ToolTip = CoreStrings.LogOutOfDelfi;
        SetLabel(CoreStrings.Logout);
      }
      else
      {
        LargeIcon = LoginIcon;
        SmallIcon = LoginIcon;
        ToolTip = CoreStrings.LoginToDelfi;
        SetLabel(CoreStrings.Login);
      }

      OnPropertyChanged("ToolTip");

      // Nothing to push until ActiproButton has created a control; _buttons holds each button made
      // by CreateButton.
      if (_button == null) return;
      foreach (var button in _buttons)
      {
        button.Label = Label;
        button.ScreenTipDescription = ToolTip;
        button.ImageSourceSmall = SmallIcon;
        button.ImageSourceLarge = LargeIcon;
        button.ScreenTipImageSource = SmallIcon;
      }
    }

    public void OnNewAuthorizationStarted()
    {
    }

    public void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo)
    {
    }

    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Not figured out the inheritance.")]
    public ActiproSoftware.Windows.Controls.Ribbon.Controls.Button ActiproButton
    {
      get
      {
        // Created on first read and cached, so later reads return the same control.
        return _button ?? (_button = CreateButton());
      }
    }

    private ActiproSoftware.Windows.Controls.Ribbon.Controls.Button CreateButton()
    {
      // StaysOpenOnClick keeps the backstage open after a click, and Tag links the control back to
      // this definition.
      var button = new ActiproSoftware.Windows.Controls.Ribbon.Controls.Button
      {
        StaysOpenOnClick = true,
        KeyTipAccessText = KeyTipAccessText,
        Label = Label,
        ImageSourceSmall = SmallIcon,
        ImageSourceLarge = LargeIcon,
        Command = Command,
        CommandParameter = CommandParameter,
        ScreenTipDescription = ToolTip,
        ScreenTipImageSource = SmallIcon,
        Foreground = System.Windows.Media.Brushes.White,
        Tag = this
      };

      _buttons.Add(button);
      return button;
    }
  }
}
