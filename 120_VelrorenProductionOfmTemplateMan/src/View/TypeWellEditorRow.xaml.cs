/*
 * A user control for one row of a correlation or type-well editor. It exposes dependency
 * properties for a title, an item list, a two-way selected item, a unit, a display member path and
 * a type-well selector view model, all meant to be set or bound from XAML. It also offers a
 * command that closes the shared drop-down editor. The command is created before the XAML loads.
 */
using System.Collections;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Ofm.TemplateManager.View
{
  /// <summary>
  /// Correlation/ Type well editor row
  /// </summary>
  public partial class TypeWellEditorRow : UserControl
  {
    #region Constructor
    public TypeWellEditorRow()
    {
      // The command ignores its parameter and always forwards a null parameter and a null target
      // to the drop-down editor's static close command.
      ApplySelectionCommand = new RelayCommand(x =>
      {
        Velroren.Production.Ofm.Common.Controls.DropDownEditor.CloseDropDownCommand.Execute(null, null);
      });
      // ApplySelectionCommand raises no change notification, so it is assigned before
      // InitializeComponent. Bindings created while the XAML loads would otherwise read it as null
      // and keep that value.
      this.InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Title 
    /// </summary>
    public string Title
    {
      // The default is string.Empty, so an unset title reads as an empty string rather than null.
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    /// <summary>
    /// Selected item
    /// </summary>
    public object SelectedItem
    {
      // This property is registered with BindsTwoWayByDefault, so a plain binding pushes the row's
      // selection back to the source without Mode=TwoWay.
      get { return GetValue(SelectedItemProperty); }
      set { SetValue(SelectedItemProperty, value); }
    }

    /// <summary>
    /// Items
    /// </summary>
    public System.Collections.IEnumerable ItemsSource
    {
      // The default is null until a collection is bound or set.
      get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); }
      set { SetValue(ItemsSourceProperty, value); }
    }

    /// <summary>
    /// Selected unit
    /// </summary>
    public string Unit
    {
      // The default is string.Empty, like Title.
      get { return (string)GetValue(UnitProperty); }
      set { SetValue(UnitProperty, value); }
    }

    /// <summary>
    /// The default is null, so code that reads this property must allow for no model being attached
    /// yet.
    /// </summary>
    public TypeWellSelectorViewModel TypePelriTecModel
    {
      get { return (TypeWellSelectorViewModel)GetValue(TypePelriTecModelProperty); }
      set { SetValue(TypePelriTecModelProperty, value); }
    }

    /// <summary>
    /// Apply selection
    /// </summary>
    public ICommand ApplySelectionCommand { get; set; }


    #endregion

    #region Dependency Properties

    /// <summary>
    /// Title dependency property 
    /// </summary>
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
      "Title", typeof(string), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(string.Empty));

    /// <summary>
    /// Items dependency property 
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
      "ItemsSource", typeof(System.Collections.IEnumerable), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Selected item dependnecy property 
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
      "SelectedItem", typeof(object), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(null)
      {
        BindsTwoWayByDefault = true
      });

    /// <summary>
    /// Unit dependencyProperty
    /// </summary>
    public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
      "Unit", typeof(string), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(string.Empty));

    /// <summary>
    /// DisplayMemberPath dependency property
    /// </summary>
    public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register(
      "DisplayMemberPath", typeof(string), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Metadata default null; the property is typed to TypeWellSelectorViewModel, so assigning
    /// another type fails validation.
    /// </summary>
    public static readonly DependencyProperty TypePelriTecModelProperty = DependencyProperty.Register(
      "TypePelriTecModel", typeof(TypeWellSelectorViewModel), typeof(TypeWellEditorRow), new FrameworkPropertyMetadata(null));

    #endregion
  }
}
