/*
 * Keeps one rendered node in step with cluster update events. A node is built once over a child of
 * the given root, and only after that may Update, Remove or CreatePick run, since they all go
 * through the wrapped view object. Update pushes position, selection, cut state, rotation and flip
 * onto that object, and each setter skips unchanged values. The last update event is kept as the
 * fixed values, so later calls compare against it and CreatePick reads selection from it.
 */
using System;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	internal abstract class NodeViewObjectBase : RendererViewObjectBase, INodeViewObject
	{
		protected readonly Id Id;

		/// <summary>
		/// Null until the explicit INodeViewObject.Build runs, which also serves as the guard
		/// against a second build.
		/// </summary>
		private IViewObject _wrappedViewObject;
		/// <summary>
		/// The most recent update event; Update compares against it before replacing it.
		/// </summary>
		private IClusterUpdated _fixedValues;
		private Coordinates2D<ModelCT> _position;
		private readonly IImmutableValueRange _zRange;
		protected ToggledProperty IsLabelVisibleToggle;
		protected ToggledProperty IsSelectedToggle;

		private bool _isFlipped;
		private double _rotationAngle;

		public abstract bool RequiresRebuild(IClusterUpdated updEvt);
		protected abstract void Build(IViewObject viewObject, double selectionOffset);

		/// <summary>
		/// Stored at build time and added to ZValue in CreatePick while the node is selected.
		/// </summary>
		private double _selectionOffset = 0;

		protected NodeViewObjectBase(IClusterUpdated updEvt, IImmutableValueRange zRange)
		{
			Id = updEvt.Id;
			_fixedValues = updEvt;
			_zRange = zRange;
			ZValue = 0;
		}

		public Coordinates2D<ModelCT> Position => _position;

		public IImmutableValueRange ZValueRange => _zRange;

		private bool IsCut
		{
			get => _wrappedViewObject.IsCut;
			set
			{
				if (value != _wrappedViewObject.IsCut)
				{
					_wrappedViewObject.IsCut = value;
				}
			}
		}

		public bool IsLabelVisible
		{			
			get => IsLabelVisibleToggle.IsSet;
			set => IsLabelVisibleToggle.IsSet = value;
		}

		private bool IsSelected
		{
			get => IsSelectedToggle.IsSet;
			set => IsSelectedToggle.IsSet = value;
		}

		private bool IsFlipped
		{
			get => _isFlipped;
			set
			{
				if (value == _isFlipped)
				{
					return;
				}

				_isFlipped = value;
				_wrappedViewObject.SetFlipStatus(_isFlipped);
			}
		}

		private double RotationAngle
		{
			get => _rotationAngle;
			set
			{
				// Changes under about one degree in radians are ignored: from 0, a new angle of
				// 0.01 keeps the old angle and makes no RotateTo call, while 0.02 rotates.
				if (Math.Abs(value - _rotationAngle) < 0.01745) // 1 degree
				{
					return;
				}

				_rotationAngle = value;
				_wrappedViewObject.RotateTo(value);
			}
		}

		public double ZValue { get; set; }

		void INodeViewObject.Build(IViewObject root, double selectionOffset)
		{
			if (_wrappedViewObject != null)
			{
				throw new InvalidOperationException("Rendered object can only be initialized once.");
			}
			_wrappedViewObject = root.Create();
			_selectionOffset = selectionOffset;
			Build(_wrappedViewObject, selectionOffset);
		}

		public IPickedItem CreatePick()
		{
			// Selected nodes pick at a raised depth, for example ZValue 2 with offset 0.5 gives
			// 2.5.
			var zValue = _fixedValues.IsSelected ?ZValue + _selectionOffset : ZValue;

			// A node pick has no port, so it gets the default port and -1 as its index.
			return new PickedItem(Id, ClusterRenderer.Node, default(Model.Port), -1, zValue);
		}

		protected CanvasStyle CanvasStyle => _wrappedViewObject.CanvasStyle;

		public override void Remove() => _wrappedViewObject.Remove();

		public virtual void Update(IClusterUpdated updEvt, IDrawingCoordinateConverter coordinateConverter, double selectionOffset)
		{
			SetPosition(updEvt.Position, coordinateConverter);
			IsSelected = updEvt.IsSelected;
			IsCut = updEvt.IsCut;
			RotationAngle = updEvt.Angle;
			IsFlipped = updEvt.Flipped;

			// This must run before _fixedValues is overwritten below, or the selection change
			// would never be seen.
			if (_fixedValues.IsSelected != updEvt.IsSelected)
			{
				UpdatePickHandles(updEvt.IsSelected, selectionOffset);
			}

			_fixedValues = updEvt;
		}

		private void SetPosition(Coordinates2D<ModelCT> value, IDrawingCoordinateConverter coordinateConverter)
		{
			// An unchanged model position skips both the conversion and the move.
			if (value.Equals(_position))
			{
				return;
			}

			var oivPos = coordinateConverter.ConvertFromModelToOiv(value);
			// X and Y come from the converted position, while depth always comes from the z range
			// rather than the event.
			_wrappedViewObject.MoveTo(new Coordinates3D<OivCT>(oivPos, _zRange.GetValue(1, 0)));
			_position = value;
		}
	}
}
