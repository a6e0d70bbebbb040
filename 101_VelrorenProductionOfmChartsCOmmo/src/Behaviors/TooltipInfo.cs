/*
 * Carries the values shown for one chart series in a tooltip: the Series it belongs to, the entity
 * and curve names, X and Y values with units, fill, shape and size values, and the brushes used to
 * draw it. Each property raises PropertyChanged only when the new value differs by Equals. IsNull
 * is derived from YValue, so the YValue setter also announces IsNull. The Series reference is the
 * key that SeriesInfo uses to match entries.
 */
using System.ComponentModel;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Charts.Common.Behaviors
{
	using Series = Infragistics.Controls.Charts.Series;

	public class TooltipInfo : INotifyPropertyChanged
	{
		/// <summary>
		/// Series is assigned through its property, so the change notification fires, but no
		/// handler can be subscribed yet during construction. A null series is stored as given.
		/// </summary>
		public TooltipInfo(Series series)
		{
			Series = series;
		}

		private Series _seriesBackingField;
		private string _entityBackingField;
		private string _curveNameBackingField;
		private double _xValueBackingField;
		private string _xUnitBackingField;
		private double _yValueBackingField;
		private string _yUnitBackingField;
		private string _fillUnitBackingField;
		private string _fillValueBackingField;
		private string _shapeValueBackingField;
		private string _sizeUnitBackingField;
		private double _sizeValueBackingField;
		private string _splitByBackingField;
		private Brush _yBrushBackingField;
		private Brush _outlineBackingField;
		private string _valueMemberPathBackingField;

		public Series Series
		{
			get { return _seriesBackingField; }
			set
			{
				if (Equals(_seriesBackingField, value)) return;
				_seriesBackingField = value;
				OnPropertyChanged();
			}
		}

		public string Entity
		{
			get { return _entityBackingField; }
			set
			{
				if (Equals(_entityBackingField, value)) return;
				_entityBackingField = value;
				OnPropertyChanged();
			}
		}

		public string CurveName
		{
			get { return _curveNameBackingField; }
			set
			{
				if (Equals(_curveNameBackingField, value)) return;
				_curveNameBackingField = value;
				OnPropertyChanged();
			}
		}

		public double XValue
		{
			get { return _xValueBackingField; }
			set
			{
				if (Equals(_xValueBackingField, value)) return;
				_xValueBackingField = value;
				OnPropertyChanged();
			}
		}

		public string XUnit
		{
			get { return _xUnitBackingField; }
			set
			{
				if (Equals(_xUnitBackingField, value)) return;
				_xUnitBackingField = value;
				OnPropertyChanged();
			}
		}

		public double YValue
		{
			get { return _yValueBackingField; }
			set
			{
				// Equals on the boxed doubles counts NaN as equal to NaN, so writing NaN over NaN
				// raises neither event, while writing 3.5 over NaN raises YValue and then IsNull.
				if (Equals(_yValueBackingField, value)) return;
				_yValueBackingField = value;
				OnPropertyChanged();
				// IsNull has no setter of its own; without this second event, a binding to IsNull
				// would keep showing the state from before the change.
				OnPropertyChanged("IsNull");
			}
		}

		public string YUnit
		{
			get { return _yUnitBackingField; }
			set
			{
				if (Equals(_yUnitBackingField, value)) return;
				_yUnitBackingField = value;
				OnPropertyChanged();
			}
		}

		public string FillUnit
		{
			get { return _fillUnitBackingField; }
			set
			{
				if (Equals(_fillUnitBackingField, value)) return;
				_fillUnitBackingField = value;
				OnPropertyChanged();
			}
		}

		public string FillValue
		{
			get { return _fillValueBackingField; }
			set
			{
				if (Equals(_fillValueBackingField, value)) return;
				_fillValueBackingField = value;
				OnPropertyChanged();
			}
		}

		public string ShapeValue
		{
			get { return _shapeValueBackingField; }
			set
			{
				if (Equals(_shapeValueBackingField, value)) return;
				_shapeValueBackingField = value;
				OnPropertyChanged();
			}
		}

		public string SizeUnit
		{
			get { return _sizeUnitBackingField; }
			set
			{
				if (Equals(_sizeUnitBackingField, value)) return;
				_sizeUnitBackingField = value;
				OnPropertyChanged();
			}
		}

		public double SizeValue
		{
			get { return _sizeValueBackingField; }
			set
			{
				if (Equals(_sizeValueBackingField, value)) return;
				_sizeValueBackingField = value;
				OnPropertyChanged();
			}
		}

		public string SplitBy
		{
			get { return _splitByBackingField; }
			set
			{
				if (Equals(_splitByBackingField, value)) return;
				_splitByBackingField = value;
				OnPropertyChanged();
			}
		}

		public Brush YBrush
		{
			get { return _yBrushBackingField; }
			set
			{
				// Brush compares by reference, so a new instance with the same colour still counts
				// as a change and raises the event.
				if (Equals(_yBrushBackingField, value)) return;
				_yBrushBackingField = value;
				OnPropertyChanged();
			}
		}

		public Brush Outline
		{
			get { return _outlineBackingField; }
			set
			{
				if (Equals(_outlineBackingField, value)) return;
				_outlineBackingField = value;
				OnPropertyChanged();
			}
		}

		public string ValueMemberPath
		{
			get { return _valueMemberPathBackingField; }
			set
			{
				if (Equals(_valueMemberPathBackingField, value)) return;
				_valueMemberPathBackingField = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// NaN in YValue marks a point with no value; any other number, including zero or infinity,
		/// counts as present.
		/// </summary>
		public bool IsNull => double.IsNaN(YValue);
		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
