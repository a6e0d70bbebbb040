/*
 * Fits a source drawing into a target size with one TransformGroup. The group shifts the source's
 * skeleton bounds, less percentage offsets, to the origin, then scales them, and centers the
 * result when aspect is kept. Group and geometry drawings go through DrawingHelper, which produces
 * a scaled drawing and a separate fill drawing; other drawings are simply placed under the
 * transform. The TargetSize setter retunes only the scale and center transforms kept here, so the
 * drawings resize without being rebuilt.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	class TransformedDrawing
	{
		public TransformedDrawing( Drawing sourceDrawing, Size targetSize, Thickness offsets, bool keepAspect )
			: this( sourceDrawing, new MatrixTransform(), targetSize, offsets, keepAspect, null, Colors.Transparent )
		{
		}

		public TransformedDrawing( Drawing sourceDrawing, Transform geometryTransform, Size targetSize,
			Thickness offsets, bool keepAspect, SolidColorBrush newBrush, Color mainColor )
		{
			this.keepAspect = keepAspect;
			scaledDrawingGroup = new DrawingGroup();
			fillDrawingGroup = new DrawingGroup();
			sourceBounds = DrawingHelper.GetSkeletonGeometry( sourceDrawing ).Bounds;
			// Bounds under 2 in both directions are replaced by a 1x1 rect at the origin, so the
			// scales below divide by 1 rather than by a tiny or empty size.
			if( sourceBounds.Width < 2 && sourceBounds.Height < 2 )
				sourceBounds = new Rect( new Size( 1, 1 ) );
			double sw = sourceBounds.Width;
			double sh = sourceBounds.Height;
			// Offsets are percentages of the original size. For example, Left=10 and Right=10 keep
			// 80% of the width, and the translate below starts 10% of the original width in.
			sourceBounds.Width *= ( 1d - ( offsets.Left + offsets.Right ) / 100 );
			sourceBounds.Height *= ( 1d - ( offsets.Top + offsets.Bottom ) / 100 );
			transformGroup = new TransformGroup();
			if( sourceBounds.X != 0 || sourceBounds.Y != 0 || offsets.Left != 0 || offsets.Top != 0 )
				transformGroup.Children.Add( new TranslateTransform( -sourceBounds.X - offsets.Left / 100 * sw, -sourceBounds.Y - offsets.Top / 100 * sh ) );
			double scaleX = targetSize.Width / sourceBounds.Width;
			double scaleY = targetSize.Height / sourceBounds.Height;
			if( keepAspect )
			{
				// Keeping aspect uses the smaller scale, e.g. a 100x50 source in a 200x200 target
				// gives min(4,2)=2. The drawing is centered on the origin, scaled, then moved to
				// the target's center, so the spare space is split evenly.
				scaleY = scaleX = Math.Min( scaleY, scaleX );
				transformGroup.Children.Add( new TranslateTransform(
								   -(
									   sourceBounds.Width / 2 ),
								   -( sourceBounds.Height / 2
									   ) ) );
				scaleTransform = new ScaleTransform( scaleX, scaleY );
				transformGroup.Children.Add( scaleTransform );
				centerTransform =
					new TranslateTransform( targetSize.Width / 2,
					targetSize.Height / 2 );
				transformGroup.Children.Add( centerTransform );
			}
			else
			{
				scaleTransform = new ScaleTransform( scaleX, scaleY );
				transformGroup.Children.Add( scaleTransform );
			}
			if( sourceDrawing is DrawingGroup )
			{
				DrawingHelper.TransformDrawingGroup(
					(DrawingGroup)sourceDrawing, transformGroup,
					scaledDrawingGroup,
					fillDrawingGroup, newBrush, mainColor );
			}
			else if( sourceDrawing is GeometryDrawing )
			{
				// A lone geometry drawing is wrapped in a group so that DrawingHelper can handle
				// it the same way as a group.
				DrawingHelper.TransformDrawingGroup(
					new DrawingGroup() { Children = { sourceDrawing } },
					transformGroup,
					scaledDrawingGroup, fillDrawingGroup, newBrush, mainColor );
			}
			else // usually ImageDrawing or VideoDrawing
			{
				scaledDrawingGroup.Transform = transformGroup;
				scaledDrawingGroup.Children.Add( sourceDrawing );
			}
			// The caller's transform is appended as the last child, so it is applied after the
			// offset, scale and centering steps.
			transformGroup.Children.Add( geometryTransform );
		}

		public Size TargetSize
		{
			set
			{
				double scaleX = value.Width / sourceBounds.Width;
				double scaleY = value.Height / sourceBounds.Height;
				if( keepAspect )
				{
					// centerTransform is created only when keepAspect was set at construction,
					// which is why it is touched only in this branch.
					scaleY = scaleX = Math.Min( scaleY, scaleX );
					double newX = value.Width / 2;
					double newY = value.Height / 2;
					// The center is reassigned only when it really changes.
					if( !DoubleUtil.AreClose( centerTransform.X, newX ) )
						centerTransform.X = newX;
					if( !DoubleUtil.AreClose( centerTransform.Y, newY ) )
						centerTransform.Y = newY;
				}
				scaleTransform.ScaleX = scaleX;
				scaleTransform.ScaleY = scaleY;
			}
		}

		public Drawing Drawing
		{
			get
			{
				return scaledDrawingGroup;
			}
		}

		public Drawing FillDrawing
		{
			get
			{
				return fillDrawingGroup;
			}
		}

		public Transform Transform
		{
			get
			{
				return transformGroup;
			}
		}

		#region Private fields
		private ScaleTransform scaleTransform;
		private TranslateTransform centerTransform;
		private Rect sourceBounds;
		private DrawingGroup scaledDrawingGroup,
			fillDrawingGroup;
		private TransformGroup transformGroup;
		private bool keepAspect;
		#endregion
	}
}
