using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.Builder;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;
using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
	/// <summary>
	///     Represents a view model for a data grid filled with the data from a report. The table is dynamic in that it can add
	///     and remove columns dynamically.
	/// </summary>
	public class ReportTableViewModel : OfmViewModelBase
	{
		private ObservableCollection<RowData> rowsBackingField;

		#region Constructors and Destructors

		/// <summary>
		///     Initializes a new instance of the <see cref="ReportTableViewModel" /> class.
		/// </summary>
		/// <param name="reportViewModel"></param>
		/// <param name="model">Representational model of a report to bind to this <see cref="ReportTableViewModel" />.</param>
		public ReportTableViewModel(ReportViewModel reportViewModel, OfmReport model) : base(model, false)
		{
			Model = model;

			// Initialize. The Rows will flll in once the requested data is retrieved and bound.
			Rows = new ObservableCollection<RowData>();
			// The column builder is given the parent report as well as the model, and
			// KeyColumnList, VariableColumnList and Columns all read from it. It must be set
			// before any of them are read.
			ColumnBuilder = new ReportColumnBuilder(reportViewModel, model);
		}

		/// <summary>
		/// Instance of the report on which the data is fetched.
		/// </summary>
		private OfmReport Model { get; }

		/// <summary>
		/// Gets or sets the column builder.
		/// </summary>
		public ReportColumnBuilder ColumnBuilder
		{
			get { return columnBuilder; }
			set
			{
				columnBuilder = value;
				OnPropertyChanged("ColumnBuilder");
			}
		}

		private ReportColumnBuilder columnBuilder;


		/// <summary>
		/// Value for the key column.
		/// </summary>
		public List<ReportKeyColumnViewModel> KeyColumnList
		{
			get { return ColumnBuilder.KeyColumnCollection; }
		}

		/// <summary>
		/// Value for the variable column.
		/// </summary>
		public List<GridColumnBaseViewModel> VariableColumnList
		{
			get { return ColumnBuilder.ColumnList; }
		}

		/// <summary>
		///     Rows for the table. These are stored as "Rows", but are bound so that they are columns.
		/// </summary>
		public ObservableCollection<RowData> Rows
		{
			get { return rowsBackingField; }
			set
			{
				rowsBackingField = value;
				OnPropertyChanged("Rows");
			}
		}

		/// <summary>
		///     Columns of the table.
		/// </summary>
		public ObservableCollection<GridColumnBaseViewModel> Columns
		{
			get
			{
				// Each read builds a new collection from the builder's current ColumnList. Changes
				// to the returned collection do not reach the builder, and bindings only see new
				// columns when this property is read again.
				var list = new ObservableCollection<GridColumnBaseViewModel>();

				foreach (var item in ColumnBuilder.ColumnList)
				{
					list.Add(item);
				}

				return list;
			}
		}

		/// <summary>Gets or sets the conditional data.</summary>
		public ConditionalData ConditionalData
		{
			get
			{
				// ConditionalData and FilterStyle are stored on the model and raise no change
				// notification, so bindings do not refresh when these setters are called.
				return Model.ConditionalData;
			}
			set
			{
				Model.ConditionalData = value;
			}
		}

		/// <summary>Gets or sets the FilterStyle.</summary>
		public FilterStyle FilterStyle
		{
			get
			{
				return Model.FilterStyle;
			}
			set
			{
				Model.FilterStyle = value;
			}
		}

		/// <summary>
		///     SolidColorBrush to set as the default for the background color. 
		///		NOTE: A DataGridColumnHeader is white when its Background is transparent, but the DataGridRows are black when
		///		their Background is transparent. This property fixes that mismatch.
		/// </summary>
		public SolidColorBrush DefaultBackgroundColorBrush => Brushes.White;

		/// <summary>
		///		Gets the OfmFont to set as the default font setting for each VariableColumn.Cell.Font.
		///		No need to implement INotifyPropertyChanged, since the actual reference to the OfmFont does not change.
		/// </summary>
		public OfmFont DefaultFont => new OfmFont();

		#endregion

		public override void Dispose()
		{
			// Rows must not be null here. Disposing twice would throw, because Rows is set to null
			// just below.
			foreach (var item in Rows)
			{
				item.Dispose();
			}

			Rows = null;

			// The null check allows ColumnBuilder to have been cleared already. The builder is
			// disposed before its reference is dropped.
			ColumnBuilder?.Dispose();
			ColumnBuilder = null;

			base.Dispose();
		}
	}
}
