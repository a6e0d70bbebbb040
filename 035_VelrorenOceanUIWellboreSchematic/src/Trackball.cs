using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Turns mouse drags on EventSource into a rotation (left button) and a zoom (right button)
    /// of a 3D scene. Transform holds both and is meant for the camera.
    /// </summary>
    public class Trackball
    {
        private readonly AxisAngleRotation3D rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0);
        private readonly Transform3DGroup transform = new Transform3DGroup();
        private FrameworkElement eventSource;
        private Point previousPosition;
        private Vector3D previousVector;

        public Trackball()
        {
            RotateTransform = new RotateTransform3D(rotation);
            ScaleTransform = new ScaleTransform3D(1, 1, 1);
            transform.Children.Add(ScaleTransform);
            transform.Children.Add(RotateTransform);
        }

        public Transform3D Transform
        {
            get { return transform; }
        }

        public RotateTransform3D RotateTransform { get; private set; }

        public ScaleTransform3D ScaleTransform { get; private set; }

        /// <summary>The element whose mouse input drives the trackball.</summary>
        public FrameworkElement EventSource
        {
            get { return eventSource; }
            set
            {
                if (eventSource != null)
                {
                    eventSource.MouseDown -= OnMouseDown;
                    eventSource.MouseUp -= OnMouseUp;
                    eventSource.MouseMove -= OnMouseMove;
                }

                eventSource = value;
                if (eventSource == null)
                {
                    return;
                }

                eventSource.MouseDown += OnMouseDown;
                eventSource.MouseUp += OnMouseUp;
                eventSource.MouseMove += OnMouseMove;
            }
        }

        /// <summary>Turns the scene by the angle, in degrees, about the vertical axis; no zoom.</summary>
        public void Reset(double angle)
        {
            rotation.Axis = new Vector3D(0, 1, 0);
            rotation.Angle = angle;
            ScaleTransform.ScaleX = ScaleTransform.ScaleY = ScaleTransform.ScaleZ = 1;
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(eventSource, CaptureMode.Element);
            previousPosition = e.GetPosition(eventSource);
            previousVector = ProjectToTrackball(previousPosition);
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(eventSource, CaptureMode.None);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(eventSource);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Rotate(position);
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                Zoom(position);
            }

            previousPosition = position;
        }

        private void Rotate(Point position)
        {
            var vector = ProjectToTrackball(position);
            var axis = Vector3D.CrossProduct(previousVector, vector);
            var angle = Vector3D.AngleBetween(previousVector, vector);
            previousVector = vector;
            if (axis.Length == 0 || double.IsNaN(angle))
            {
                return;
            }

            // The new turn is applied after the current one.
            var delta = new Quaternion(axis, -angle);
            var current = new Quaternion(rotation.Axis, rotation.Angle);
            var result = delta * current;
            rotation.Axis = result.Axis;
            rotation.Angle = result.Angle;
        }

        private void Zoom(Point position)
        {
            // Dragging down by the height of the element doubles the size, up halves it.
            var scale = Math.Exp((position.Y - previousPosition.Y) / Math.Max(eventSource.ActualHeight, 1) * Math.Log(2));
            ScaleTransform.ScaleX *= scale;
            ScaleTransform.ScaleY *= scale;
            ScaleTransform.ScaleZ *= scale;
        }

        /// <summary>Maps a point of the element onto a unit sphere in front of it.</summary>
        private Vector3D ProjectToTrackball(Point point)
        {
            var width = Math.Max(eventSource.ActualWidth, 1);
            var height = Math.Max(eventSource.ActualHeight, 1);
            var x = point.X / (width / 2) - 1;
            var y = 1 - point.Y / (height / 2);
            var z2 = 1 - x * x - y * y;
            return new Vector3D(x, y, z2 > 0 ? Math.Sqrt(z2) : 0);
        }
    }
}
