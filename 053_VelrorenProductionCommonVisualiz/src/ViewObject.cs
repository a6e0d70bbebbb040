/*
 * Wraps an Open Inventor separator as a view object in a canvas scene. Translation, rotation and
 * material nodes are attached through untyped setters, and a value of the wrong type is silently
 * ignored. Moving, rotating, flipping and cut transparency change those nodes only when they are
 * present, and otherwise do nothing. The parent constructor shares the parent's scene, scalars,
 * cluster circle and flow direction nodes. Remove detaches the separator from the parent,
 * unregisters it from the scene and disposes it.
 */
using System;
using System.Linq;

using OIV.Inventor;
using OIV.Inventor.Nodes;

using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class ViewObject : IViewObject
    {
        private readonly CanvasScene _canvasScene;
        private readonly SoSeparator _separator;
        private SoTranslation _translation = null;
        private SoTranslation _labelTranslation = null;
        private SoRotationXYZ _rotation = null;
        private IViewObject _parent;
        private SoScale _screenScalar;
        private SoScale _dynamicScreenScalar;
        private SoSeparator _clusterCircle;
        private SoSeparator _flowDirection = null;
        private SoMaterial _material;
        private bool _isCut;

        internal SoSeparator Separator => _separator;

        /// <summary>
        /// There is only a setter. A value that is not an SoTranslation is ignored and the previous
        /// node stays in place.
        /// </summary>
        public object Translation
        {
            set 
            {
                if (value is SoTranslation translation)
                {
                    _translation = translation;
                }
            }
        }

        public object LabelTranslation
        {
            set 
            { 
                if (value is SoTranslation translation)
                {
                    _labelTranslation = translation;
                }
            }
        }

        public object Rotation
        {
            set 
            {
                if (value is SoRotationXYZ rotation)
                {
                    _rotation = rotation;
                }
            }
        }

        public object Material
        {
            set
            {
                if (value is SoMaterial location)
                {
                    _material = location;
                }
            }
        }

        public bool IsCut
        {
            get => _isCut;
            // An unchanged value returns at once. A material gets transparency 0.5 while cut and 0
            // otherwise; without a material only the flag changes.
            set
            {
                if (_isCut == value)
                    return;

                _isCut = value;
                if (_material != null)
                {
                    _material.transparency.SetValue(_isCut ? 0.5f : 0f);
                }
            }
        }

        public bool IsRemoved { get; private set; }

        public Coordinates3D<OivCT> Position
        {
            get 
            { 
                // With no translation node the position is reported as the origin.
                if (_translation is null)
                {
                    return new Coordinates3D<OivCT>(0.0, 0.0, 0.0);
                }
                var position = _translation.translation.Value;
                return new Coordinates3D<OivCT>(position.X, position.Y, position.Z);
            }
        }
        public CanvasStyle CanvasStyle => _canvasScene.CanvasStyle;

        /// <summary>
        /// A null theSep makes a new separator; a separator that is passed in is wrapped as it is.
        /// </summary>
        public ViewObject(CanvasScene canvasScene, SoScale scalar, SoScale dynamicScalar, SoSeparator clusterCircle, SoSeparator flowDirection = null, SoSeparator theSep = null)
        {
            _canvasScene = canvasScene;
            _screenScalar = scalar;
            _dynamicScreenScalar = dynamicScalar;
            _clusterCircle = clusterCircle;
            _flowDirection = flowDirection;

            _separator = theSep ?? new SoSeparator();
        }

        /// <summary>
        /// The child gets its own new separator, and this constructor does not add that separator
        /// under the parent's.
        /// </summary>
        public ViewObject(ViewObject parent) : this(parent._canvasScene, parent._screenScalar, parent._dynamicScreenScalar, parent._clusterCircle, parent._flowDirection)
        {
            _parent = parent;
        }

        public IViewObject Create()
        {
            return _canvasScene.CreateViewObject(this);
        }

        public object ScreenScalar
        {
            get => _screenScalar;
        }

        public object DynamicScreenScalar
        {
            get => _dynamicScreenScalar;
        }

        public object ClusterCircle
        {
            get => _clusterCircle;

            set
            {
                if (value is SoSeparator soSeparator)
                {
                    _clusterCircle = soSeparator;
                }
            }
        }

        public object FlowDirection
        {
            get => _flowDirection;

            set
            {
                if (value is SoSeparator soSeparator)
                {
                    _flowDirection = soSeparator;
                }
            }
        }

        /// <summary>
        /// Does nothing without a translation node. Coordinates are narrowed from double to float.
        /// </summary>
        public void MoveTo(Coordinates3D<OivCT> position)
        {
            if (_translation is object)
            {
                _translation.translation.Value = new SbVec3f((float)position.X, (float)position.Y, (float)position.Z);
            }
        }

        /// <summary>
        /// RotateTo and SetFlipStatus write the same SoRotationXYZ node, so each overwrites the
        /// other's axis and angle. A flip followed by RotateTo leaves only the Z rotation.
        /// </summary>
        public void RotateTo(double angle)
        {
            if (_rotation is object)
            {
                _rotation.axis.Value = SoRotationXYZ.AxisType.Z;
                _rotation.angle.Value = (float)angle;
            }
        }

        public void SetFlipStatus(bool flipped)
        {
            if (_rotation is object)
            {
                // A flip is a rotation by pi radians about X, and unflipping sets the angle to 0.
                var flipAngle = flipped ? Math.PI : 0.0;
                _rotation.axis.Value = SoRotationXYZ.AxisType.X;
                _rotation.angle.Value = (float)flipAngle;
            }
        }

        public object GetSoSeparator()
        {
            return _separator;
        }

        /// <summary>
        /// use this method to remove from parent and release _separator
        /// </summary>
        public void Remove()
        {
            // With no parent, or if either this object or the parent is already removed, the
            // object is only marked removed. Its separator is then neither detached nor disposed.
            if (_parent is null ||
                _parent.IsRemoved ||
                IsRemoved)
            {
                IsRemoved = true;
                return;
            }
            
            ((SoSeparator)_parent.GetSoSeparator()).RemoveChild(_separator);
            _canvasScene.RemoveViewObject(this);
            IsRemoved = true;
            if (_separator.IsDisposable)
            {
                _separator.Dispose();
            }
        }

        /// <inheritdoc />
        public void SetParent(IViewObject parent)
        {
            // Reparenting needs an existing parent and a different, non-null new one. Otherwise
            // the call changes nothing, including for an object that never had a parent.
            if ((null != _parent) &&
                (null != parent) &&
                (parent != _parent))
            {
                ((SoSeparator)_parent.GetSoSeparator()).RemoveChild(_separator);
                ((SoSeparator)parent.GetSoSeparator()).AddChild(_separator);
                _parent = parent;
            }
        }
    }
}
