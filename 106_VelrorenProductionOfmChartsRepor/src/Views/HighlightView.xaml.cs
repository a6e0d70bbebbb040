/*
 * Code-behind for a WPF dialog that edits conditional-highlighting criteria in a XamDataGrid named
 * CriteriaGrid. The constructor makes the view model the DataContext and seeds a "click to add"
 * placeholder row. CreateHighlightDialog then hosts the view in a modal ToolWindow centered over
 * the report's main grid. Layout events on the criteria grid add an unbound Remove column and give
 * each known field its style. Click, menu, key and focus handlers change the criteria list through
 * the view model and re-add the placeholder when none remains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Infragistics.Controls.Editors;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.Properties;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.Report.Views
{
    /// <summary>
    /// Interaction logic for HighlightView.xaml
    /// </summary>
    public partial class HighlightView
	{
		public HighlightView(HighlightBaseViewModel viewModel)
		{
			this.InitializeComponent();
			// The setter also assigns DataContext, so XAML bindings resolve against the view model
			// from here on, before the placeholder row is added.
			this.ViewModel = viewModel;

			// Add a new click filter criteria to the Criteria grid
			ConditionalData.AddNewClickCriteria(ViewModel.Conditional);

			ViewModel.Conditional.PropertyChanged += ConditionalOnPropertyChanged;
			// Column widths are auto-sized once the view loads; ResizeColumnWidths does nothing
			// while the grid has no field layouts.
			Loaded += OnLoaded;
		}

	    HighlightBaseViewModel _viewModelBackingField;

		void OnLoaded(object o, RoutedEventArgs routedEventArgs)
		{
			ResizeColumnWidths();
		}

		void ConditionalOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		public HighlightBaseViewModel ViewModel
		{
			get { return _viewModelBackingField; }
			// The setter is private, so the view model is fixed at construction and DataContext
			// always matches the backing field.
			private set
			{
				this.DataContext = value;
				_viewModelBackingField = value;
			}
		}

		public void CreateHighlightDialog(ReportView view)
		{
			var window = new ToolWindow();
			// The presenter becomes the dialog owner; OnHighlightDialogClosed reads it back
			// through window.Owner.
			var owner = ViewModel.PresenterBase;
			window.Content = this;
			window.ResizeMode = ResizeMode.CanResizeWithGrip;
			window.Height = 300;
			window.Width = 650;
			window.Title = "Conditional Highlighting";
			// Sharing the view's resource dictionary lets styles defined on the view also resolve
			// from the window.
			window.Resources = this.Resources;
			// Manual placement is required because the Loaded handler sets Left and Top itself.
			window.WindowStartupLocation = ToolWindowStartupLocation.Manual;

			window.Loaded += (sender, e) =>
			{
				DispatcherOperationCallback o = param =>
				{
					((ToolWindow)param).MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
					return null;
				};

				var td = (ToolWindow)sender;
				// BeginInvoke queues the focus move, so it runs after this handler returns and the
				// window content exists.
				td.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, o, sender);
				// The current rendered size becomes the explicit size, so the centering below uses
				// those dimensions.
				td.Width = td.ActualWidth;
				td.Height = td.ActualHeight;
				// Get the main DataGrid
				var xmGrid = view.XmDataGrid;
				// Get the location of the dialog
				Point furthestPoint = xmGrid.PointToScreen(new Point((xmGrid.ActualWidth - td.ActualWidth) / 2, (xmGrid.ActualHeight - td.ActualHeight) / 2));
				// The offset centers the dialog over the grid, converted to screen coordinates;
				// e.g. a 1000x600 grid and a 650x300 window give grid point (175,150).
				td.Left = furthestPoint.X;
				td.Top = furthestPoint.Y;
			};

			window.Closing += (sender, e) =>
			{
				// note: handlers can prevent the close typically, due to user interaction or otherwise, and do other cleanup and such
				var tw = (ToolWindow) sender;
				var v = tw.Content as HighlightView;
				// The prompt appears only when no DialogResult was set and the view model reports
				// unsaved edits; otherwise the window closes without asking.
				if (!tw.DialogResult.HasValue && v != null && ViewModel.IsDirty)
				{
					if (Infragistics.Windows.Utilities.ShowMessageBox(tw, "Changes have been made to one or more filters. Are you sure you want to discard the changes and exit?", "Cancel Hightlight Filter Changes", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
					{
						// Answering No keeps the window open with the changes intact.
						e.Cancel = true;
					}
					else
					{
						// Answering Yes discards the changes; RestoreCondition runs on the view's
						// dispatcher.
						this.Dispatcher.Invoke(new Action(() => ViewModel.RestoreCondition()));
					}
				}
			};

			// The callback runs after the dialog closes and receives the window and its result.
			window.ShowDialog(owner, OnHighlightDialogClosed);
		}

		void OnHighlightDialogClosed(ToolWindow window, bool? dialogResult)
		{
			// Whatever the dialog result, a DataPresenterBase owner gets its default layout's
			// FilterAction set back to Default.
			var dpb = window.Owner as DataPresenterBase;
			if (dpb != null)
				dpb.DefaultFieldLayout.Settings.FilterAction = RecordFilterAction.Default;
		}

		// Set up handler for a click on a cell of the Criteria grid
		void CriteriaButtonClick(ConditionalData conditional, RoutedEventArgs e)
		{
			// Only clicks whose original source is a Button named RemoveButton are acted on; all
			// other clicks are ignored.
			var b = e.OriginalSource as Button;
			if (b != null)
			{
				string buttonName = b.Name;
				if (buttonName == "RemoveButton")
				{
					ProcessRemoveButtonClick(conditional, e);
				}
			}
		}

		// Process a click on the Remove button in the Criteria grid
		void ProcessRemoveButtonClick(ConditionalData conditional, RoutedEventArgs e)
		{
			// The Remove button's DataContext is the grid's DataRecord, whose DataItem is the
			// CriteriaData row; either lookup failing ends the handler.
			var drIfExists = (e.OriginalSource as Button)?.DataContext as DataRecord;

			if (drIfExists == null)
				return;

			var criteria = drIfExists.DataItem as CriteriaData;

			if (criteria == null)
				return;

			// If this is the Click A Criteria Row, ignore the click.
			if (criteria.Name == Properties.Resources.Text_ClickToAddACriteria)
				return;

			// Removal goes through ConditionalData.CriteriaListRemove and runs synchronously on
			// this view's dispatcher.
			Dispatcher.Invoke(new Action(() => conditional.CriteriaListRemove(criteria)));

		}

		#region CriteriaParts

		void CriteriaGridButtonClick(object sender, RoutedEventArgs e)
		{
			CriteriaButtonClick(ViewModel.Conditional, e);
		}

		void CriteriaMenuItemClick(object sender, RoutedEventArgs e)
		{
			var senderMenuItem = e.OriginalSource as MenuItem;

			if (senderMenuItem == null)
				return;

			// e.Source is the grid the click reached; when there is no active cell, a null field
			// name is passed to the view model.
			var grid = e.Source as XamDataGrid;
			if (grid == null)
				return;
			var selectedCell = grid.ActiveCell;
			var field = selectedCell?.Field;

			ViewModel.RunCriteriaMenuItemClick(CriteriaGrid, ViewModel.Conditional, senderMenuItem, field?.Name);
			// The menu choice can change cell text, so columns are auto-sized again.
			ResizeColumnWidths();
		}

		void CriteriaGridFieldLayoutInitializing(object sender, FieldLayoutInitializingEventArgs e)
		{
			CriteriaFieldLayoutInitializing(e);
		}

		void CriteriaGridFieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
		{
			CriteriaFieldLayoutInitialized(e, sender);
		}

		void CriteriaFieldLayoutInitializing(FieldLayoutInitializingEventArgs e)
		{
			// fieldLayout is the field Layout currently initializing
			e.FieldLayout.Settings.RecordSelectorLocation = RecordSelectorLocation.None;
			// Special field for Delete button
			var removeField = new Field("Remove") {BindingType = BindingType.Unbound};
			// The unbound field holds no data; it only carries the Remove button style set for the
			// "Remove" case in CriteriaFieldLayoutInitialized.
			e.FieldLayout.Fields.Add(removeField);
		}

		void CriteriaFieldLayoutInitialized(FieldLayoutInitializedEventArgs e, object sender)
		{
			var rawDataGrid = (XamDataGrid)sender;
			// These layout-wide settings apply to every field; the switch below overrides them for
			// the named fields, and unlisted fields keep them.
			e.FieldLayout.FieldSettings.AutoSizeOptions = FieldAutoSizeOptions.All;
			e.FieldLayout.FieldSettings.AutoSizeScope = FieldAutoSizeScope.AllRecords;
			e.FieldLayout.FieldSettings.Width = FieldLength.Auto;
			e.FieldLayout.FieldSettings.LabelClickAction = LabelClickAction.Nothing;

			foreach (Field field in e.FieldLayout.Fields)
			{
				switch (field.Name)
				{
					case "Remove":
						// FindResource throws when a key is missing, so each style key must exist
						// in scope of the grid.
						field.Settings.CellValuePresenterStyle = (Style)rawDataGrid.FindResource("RemoveButton");
						field.Settings.AllowEdit = true;
						field.Settings.LabelPresenterStyle = (Style)rawDataGrid.FindResource("LpTrashCan");
						field.Settings.CellContentAlignment = CellContentAlignment.LabelAboveValueStretch;
						// Equal minimum and maximum pin the trash column at 30 units wide.
						field.Settings.CellMaxWidth = 30;
						field.Settings.CellMinWidth = 30;
						field.Settings.LabelClickAction = LabelClickAction.Nothing;
						break;
					case "Name":
						field.Settings.EditorStyle = (Style)rawDataGrid.FindResource("CriteriaMenuStyle");
						field.Settings.CellValuePresenterStyle = (Style)rawDataGrid.FindResource("CustomForegroundStyle");
						field.Settings.AllowEdit = false;
						field.Width = FieldLength.Auto;
						break;
					case "Operator":
						field.Settings.EditorStyle = (Style)rawDataGrid.FindResource("OperatorMenuStyle");
						field.Settings.AllowEdit = false;
						field.Width = FieldLength.Auto;
						break;
					case "Value":
						field.Settings.EditorStyle = (Style)rawDataGrid.FindResource("ValueMenuStyle");
						field.Settings.AllowEdit = false;
						field.Settings.CellMinWidth = 120;
						field.Width = FieldLength.Auto;
						break;
					case "Value2":
						field.Settings.EditorStyle = (Style)rawDataGrid.FindResource("ValueMenuStyle2");
						field.Settings.AllowEdit = false;
						field.Settings.CellMinWidth = 120;
						field.Width = FieldLength.Auto;
						break;
					case "Color":
						field.Settings.CellValuePresenterStyle = (Style)rawDataGrid.FindResource("ColorPickerStyle");
						field.Settings.AllowEdit = true;
						// Clicking a color cell selects its record rather than entering edit mode.
						field.Settings.CellClickAction = CellClickAction.SelectRecord;
						field.Width = FieldLength.Auto;
						break;
				}
			}
		}

		/// <summary>
		/// Holds the picker's color from when its dropdown opened; null means nothing was selected
		/// then.
		/// </summary>
		Color? _lastSelected;
		void XamColorPickerOnDropDownClosed(object sender, EventArgs e)
		{
			var cp = sender as XamColorPicker;
			if (cp == null)
				return;

			// A color is appended to RecentColors only when a color was selected at open and a
			// different one is selected now. For example, opening on Red and choosing Blue appends
			// Blue, while opening and closing on Blue adds nothing.
			if (_lastSelected != null && !_lastSelected.Value.Equals(cp.SelectedColor))
			{
				_lastSelected = cp.SelectedColor;
				if (_lastSelected != null)
					GlobalData.Instance.RecentColors.Add(_lastSelected.Value);
			}
		}

		void XamColorPickerOnDropDownOpened(object sender, EventArgs e)
		{
			var cp = sender as XamColorPicker;
			if (cp == null)
				return;

			if (GlobalData.Instance.RecentColors == null)
				GlobalData.Instance.RecentColors = new List<Color>();

			// Each recent color is assigned as SelectedColor in turn, and then the saved color is
			// restored, so the picker ends on the color it opened with.
			_lastSelected = cp.SelectedColor;
			if (GlobalData.Instance.RecentColors != null)
				foreach (var color in GlobalData.Instance.RecentColors)
					cp.SelectedColor = color;
			cp.SelectedColor = _lastSelected;
		}

		void ValueOnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Return commits the typed value like losing focus does, and it is marked handled so
			// the grid does not also process the key.
			if (e.Key == Key.Return)
			{
				var drIfExists = sender as TextBox;

				if (drIfExists == null)
					return;

				AddNewCriteriaDataRow(drIfExists);

				e.Handled = true;
			}
		}

		void ValueOnLostFocus(object sender, RoutedEventArgs e)
		{
			var tb = sender as TextBox;
			if (tb != null)
			{
				AddNewCriteriaDataRow(tb);
				e.Handled = true;
			}
			// Leaving a date editor only restores the placeholder row and drops focus; its value
			// is committed in ValueEditorOnValueChanged.
			if (sender is XamDateTimeEditor)
			{
				// Every CriteriaList entry must be a CriteriaData, or this cast throws.
				if (ViewModel.Conditional.CriteriaList.All(x => ((CriteriaData) x).Name != Properties.Resources.Text_ClickToAddACriteria))
				{
					// Add a new click filter criteria to the Criteria grid
					ConditionalData.AddNewClickCriteria(ViewModel.Conditional);
				}
				Keyboard.ClearFocus();
				e.Handled = true;
			}
		}

		void AddNewCriteriaDataRow(TextBox textbox)
		{
			// The placeholder is added only when no row still has the click-to-add name, so one
			// call adds at most one placeholder.
			if (ViewModel.Conditional.CriteriaList.All(x => ((CriteriaData) x).Name != Properties.Resources.Text_ClickToAddACriteria))
			{
				// Add a new click filter criteria to the Criteria grid
				ConditionalData.AddNewClickCriteria(ViewModel.Conditional);
			}
			Keyboard.ClearFocus();
			var bindingExpression = textbox.GetBindingExpression(TextBox.TextProperty);
			// UpdateSource pushes the typed text to the bound property explicitly; when Text has
			// no binding the expression is null and nothing is pushed.
			bindingExpression?.UpdateSource();
		}

		void ValueEditorOnValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Only date editor changes are handled here; other editors' changes pass through
			// unmarked.
			if (sender is XamDateTimeEditor)
			{
				if (ViewModel.Conditional.CriteriaList.All(x => ((CriteriaData) x).Name != Properties.Resources.Text_ClickToAddACriteria))
				{
					// Add a new click filter criteria to the Criteria grid
					ConditionalData.AddNewClickCriteria(ViewModel.Conditional);
				}
				e.Handled = true;
			}
		}

		private void CriteriaGridOnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			ResizeColumnWidths();
		}

		private void ResizeColumnWidths()
		{
			// Returns early until the grid and a field layout exist; only the first field layout
			// is auto-sized.
			if (CriteriaGrid?.FieldLayouts == null)
				return;
			if (CriteriaGrid.FieldLayouts.Count == 0)
				return;
			foreach (Field field in CriteriaGrid.FieldLayouts[0].Fields)
			{
				field.PerformAutoSize();
			}
		}
		#endregion

	}
}
