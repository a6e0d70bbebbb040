using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Shell;
using System.Windows.Media.Effects;

namespace Velroren.Production.Engineering.UI.Infrastructure;

/// <summary>
/// This is for extending Ifx.UI.ViewBase
/// </summary>
public class ViewExtension
{
    /// <summary>
    /// IsShadowBoxed
    /// </summary>
    public static readonly DependencyProperty IsShadowBoxedProperty =
        DependencyProperty.RegisterAttached(
            "IsShadowBoxed", typeof(bool), typeof(ViewExtension),
            new UIPropertyMetadata(false)
            );
    /// <summary>
    /// Gets the IsShadowBoxed.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <returns>IsShadowBoxed</returns>
    public static bool GetIsShadowBoxed(DependencyObject obj)
    {
        // The unboxing cast holds because the property is registered as bool with a default of
        // false.
        return (bool)obj.GetValue(IsShadowBoxedProperty);
    }
    /// <summary>
    /// Sets the IsShadowBoxed.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetIsShadowBoxed(DependencyObject obj, bool value)
    {
        obj.SetValue(IsShadowBoxedProperty, value);
    }

    /// <summary>
    /// IsFloating
    /// </summary>
    public static readonly DependencyProperty IsFloatingProperty =
        DependencyProperty.RegisterAttached(
            "IsFloating", typeof(bool), typeof(ViewExtension),
            new UIPropertyMetadata(OnIsFloatingChanged)
            );
    /// <summary>
    /// Gets the IsFloating.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <returns>IsFloating</returns>
    public static bool GetIsFloating(DependencyObject obj)
    {
        // No explicit default is given, so the value stays false until set, and the bool cast
        // holds.
        return (bool)obj.GetValue(IsFloatingProperty);
    }
    /// <summary>
    /// Sets the IsFloating.
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public static void SetIsFloating(DependencyObject obj, bool value)
    {
        obj.SetValue(IsFloatingProperty, value);
    }

    /// <summary>
    /// RegisterCommandBindings
    /// </summary>
    public static readonly DependencyProperty RegisterCommandBindingsProperty =
        DependencyProperty.RegisterAttached("RegisterCommandBindings", typeof(CommandBindingCollection), typeof(ViewExtension),
            new PropertyMetadata(null, OnRegisterCommandBindingChanged));
    /// <summary>
    /// Sets the RegisterCommandBindings.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">The value.</param>
    public static void SetRegisterCommandBindings(UIElement element, CommandBindingCollection? value)
    {
        element.SetValue(RegisterCommandBindingsProperty, value);
    }
    /// <summary>
    /// Gets the RegisterCommandBindings.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns></returns>
    public static CommandBindingCollection? GetRegisterCommandBindings(UIElement element)
    {
        // The default value is null, so this returns null until a collection has been set.
        return element.GetValue(RegisterCommandBindingsProperty) as CommandBindingCollection;
    }
    /// <summary>
    /// Called when [register command binding changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnRegisterCommandBindingChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        // The cast throws if the property lands on an element that is not a UIElement; values set
        // through SetRegisterCommandBindings always meet this.
        UIElement element = (UIElement)sender;
        if (e.NewValue is CommandBindingCollection commandBindings)
        {
            // The bindings are copied into the element's own CommandBindings, which is where
            // command routing looks, so the attached value only serves as a carrier from markup. A
            // null value adds nothing and removes nothing already there.
            element.CommandBindings.AddRange(commandBindings);
        }
    }

    /// <summary>
    /// RegisterInputBindingsProperty
    /// </summary>
    public static readonly DependencyProperty RegisterInputBindingsProperty =
        DependencyProperty.RegisterAttached(
            "RegisterInputBindings", typeof(InputBindingCollection), typeof(ViewExtension),
            new PropertyMetadata(null, OnRegisterInputBindingsChanged));

    /// <summary>
    /// Sets the RegisterInputBindings.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">The value.</param>
    public static void SetRegisterInputBindings(UIElement element, InputBindingCollection? value)
    {
        element.SetValue(RegisterInputBindingsProperty, value);
    }

    /// <summary>
    /// Gets the InputCommandBindings.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns></returns>
    public static InputBindingCollection? GetInputCommandBindings(UIElement element)
    {
        // This reads RegisterInputBindingsProperty and returns null until a collection has been
        // set.
        return element.GetValue(RegisterInputBindingsProperty) as InputBindingCollection;
    }

    /// <summary>
    /// Called when [register input bindings changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnRegisterInputBindingsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        // The cast throws if the property lands on an element that is not a UIElement; values set
        // through SetRegisterInputBindings always meet this.
        UIElement element = (UIElement)sender;
        if (e.NewValue is InputBindingCollection inputBindings)
        {
            // The key and mouse bindings are copied into the element's InputBindings, where input
            // routing looks. A null value adds nothing and removes nothing already there.
            element.InputBindings.AddRange(inputBindings);
        }
    }

    /// <summary>
    /// Called when [is floating changed].
    /// </summary>
    /// <param name="d">The d.</param>
    /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnIsFloatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue == null)
        {
            return;
        }
        if (d is System.Windows.Controls.UserControl control)
        {
            DependencyObject? parent = LogicalTreeHelper.GetParent(d);
        }
    }
}
