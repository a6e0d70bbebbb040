using System;
using System.Collections.Generic;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Class containing extension methods to the Box2 structure.
	/// </summary>
	public static class Box2Extensions
	{
		#region Public methods

		#region Contains, IsOutside, Extend

		/// <overloads>Checks if a box contains a specific value.</overloads>
		/// <summary>Determines if a given point is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="point">The point.</param>
		/// <returns>
		/// True if the given point is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <remarks>
		/// This check uses no epsilon value, so it uses pure Double comparison. If you need to compare using some tolerance, use the 
		/// overload method that accepts an epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Point2 point)
		{
			// An epsilon of zero makes the comparison exact, so the point must lie on or within
			// the edges.
			return myBox.Contains(point, 0);
		}

		/// <summary>Determines if a given point is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>
		/// True if the given point is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <remarks>
		/// Points that are placed at the edges of this box are considered to be part of this box, so they do not fall outside it.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Point2 point, double epsilon)
		{
			ArgumentValidation.CheckForNullReference(point, "point");
			// NaN is rejected because every comparison with NaN is false, which would silently
			// make the result false.
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// this box includes points in all its edges
			return 
				Algorithm.LessThanOrEquals(myBox.Min.X, point.X, epsilon) &&
				Algorithm.GreaterThanOrEquals(myBox.Max.X, point.X, epsilon) &&
				Algorithm.LessThanOrEquals(myBox.Min.Y, point.Y, epsilon) &&
				Algorithm.GreaterThanOrEquals(myBox.Max.Y, point.Y, epsilon);
		}

		/// <summary>Determines if a given segment is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <returns>
		/// True if the given segment is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <remarks>
		/// This check uses no epsilon value, so it uses pure Double comparison. If you need to compare using some tolerance, use the 
		/// overload method that accepts an epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Segment2 segment)
		{
			return myBox.Contains(segment, 0);
		}

		/// <summary>Determines if a given segment is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>
		/// True if the given segment is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The box segment cannot be null.");
			}

			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// it is enough to check both the segment's begin and end points
			return myBox.Contains(segment.Begin, epsilon) && myBox.Contains(segment.End, epsilon);
		}

		/// <summary>Determines if a given box is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <returns>
		/// True if the given box is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <remarks>
		/// This check uses no epsilon value, so it uses pure Double comparison. If you need to compare using some tolerance, use the 
		/// overload method that accepts an epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Box2 box)
		{
			return myBox.Contains(box, 0);
		}

		/// <summary>Determines if a given box is inside this box.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>
		/// True if the given box is inside this box (or at least in one of its edges), false otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Contains(this Box2 myBox, Box2 box, double epsilon)
		{
			if (Box2.IsNull(box))
			{
				throw new ArgumentNullException("box", "The box argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// it is enough to check both the box's minimum and maximum points
			return myBox.Contains(box.Min, epsilon) && myBox.Contains(box.Max, epsilon);
		}

		/// <summary>
		/// Determines if a given segment is outside this box, i.e., it is neither inside nor intersecting this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <returns>
		/// True if the given segment is outside (excluding the edges) of this box, false otherwise.
		/// </returns>
		/// <remarks>
		/// This check uses no epsilon value, so it uses pure Double comparison. If you need to compare using some tolerance, use the 
		/// overload method that accepts an epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool IsOutside(this Box2 myBox, Segment2 segment)
		{
			return myBox.IsOutside(segment, 0);
		}

		/// <summary>
		/// Determines if a given segment is outside this box, i.e., it is neither inside nor intersecting this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>
		/// True if the given segment is outside (excluding the edges) of this box, false otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool IsOutside(this Box2 myBox, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}

			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// Both endpoints must lie outside, and the segment must also not cross the box. Two
			// endpoints outside the box do not rule out a segment passing through it.
			return !myBox.Contains(segment.Begin, epsilon) && !myBox.Contains(segment.End, epsilon) && !myBox.Intersect(segment, epsilon);
		}

		/// <summary>
		/// Determines if a given box is outside this box, i.e., it is neither inside nor intersecting this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <returns>True if the given box is outside (excluding the edges) of this box, false otherwise.</returns>
		/// <remarks>
		/// This check uses no epsilon value, so it uses pure Double comparison. If you need to compare using some tolerance, use the 
		/// overload method that accepts an epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool IsOutside(this Box2 myBox, Box2 box)
		{
			return myBox.IsOutside(box, 0);
		}

		/// <summary>
		/// Determines if a given box is outside this box, i.e., it is neither inside nor intersecting this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>True if the given box is outside (excluding the edges) of this box, false otherwise.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool IsOutside(this Box2 myBox, Box2 box, double epsilon)
		{
			if (Box2.IsNull(box))
			{
				throw new ArgumentNullException("box", "The box argument cannot be null.");
			}

			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// The box counts as outside only when neither corner lies in this box and the overlap
			// is Box2.Null. Because Intersect accepts shared edges, a box touching this one along
			// an edge is not outside.
			return !myBox.Contains(box.Min, epsilon) && !myBox.Contains(box.Max, epsilon) && Box2.IsNull(myBox.Intersect(box, epsilon));
		}

		/// <summary>Extends this box to accommodate the given segment.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment object.</param>
		/// <returns>A new box that contains this box and the specified segment.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Extend(this Box2 myBox, Segment2 segment)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}

			// The segment's endpoints can be in any order, so its extent is first sorted per axis
			// before merging with the box.
			double minX = Math.Min(segment.Begin.X, segment.End.X);
			double maxX = Math.Max(segment.Begin.X, segment.End.X);
			double minY = Math.Min(segment.Begin.Y, segment.End.Y);
			double maxY = Math.Max(segment.Begin.Y, segment.End.Y);

			Point2 min = new Point2(
				Math.Min(myBox.Min.X, minX),
				Math.Min(myBox.Min.Y, minY));

			Point2 max = new Point2(
				Math.Max(myBox.Max.X, maxX),
				Math.Max(myBox.Max.Y, maxY));

			return new Box2(min, max);
		}

		/// <summary>Extends this box to accommodate the given one.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <returns>A new box that contains this box and the specified one.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Extend(this Box2 myBox, Box2 box)
		{
			if (Box2.IsNull(box))
			{
				throw new ArgumentNullException("box", "The box argument cannot be null.");
			}

			// The result is the smallest axis-aligned box covering both boxes. For example, [0,2]
			// and [5,7] in X give [0,7], including the gap between them.
			Point2 min = new Point2(
				Math.Min(myBox.Min.X, box.Min.X),
				Math.Min(myBox.Min.Y, box.Min.Y));

			Point2 max = new Point2(
				Math.Max(myBox.Max.X, box.Max.X),
				Math.Max(myBox.Max.Y, box.Max.Y));

			return new Box2(min, max);
		}

		/// <summary>Extends this box to accommodate the given point.</summary>
		/// <param name="myBox">This box.</param>
		/// <param name="point">The point.</param>
		/// <returns>A new box that contains this box and the specified point.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Extend(this Box2 myBox, Point2 point)
		{
			if (Point2.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}

			// A point already inside the box leaves it unchanged.
			Point2 min = new Point2(
				Math.Min(myBox.Min.X, point.X),
				Math.Min(myBox.Min.Y, point.Y));

			Point2 max = new Point2(
				Math.Max(myBox.Max.X, point.X),
				Math.Max(myBox.Max.Y, point.Y));

			return new Box2(min, max);
		}

		/// <summary>
		/// Extends this box by the specified amounts in the given directions.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="x">The amount in the X direction.</param>
		/// <param name="y">The amount in the Y direction.</param>
		/// <returns>A new box that contains this box extended in the respective directions.</returns>
		/// <exception cref="ArgumentException">When any of the arguments is NaN.</exception>
		public static Box2 Extend(this Box2 myBox, double x, double y)
		{
			if (double.IsNaN(x))
			{
				throw new ArgumentException("The x argument cannot be NaN.", "x");
			}
			if (double.IsNaN(y))
			{
				throw new ArgumentException("The y argument cannot be NaN.", "y");
			}

			// The box grows by x and y on both sides, so the total width grows by 2x and the
			// height by 2y. For example, extending [0,10] by 1 gives [-1,11]. Negative amounts
			// shrink the box, and shrinking by more than half its size makes Min exceed Max.
			Point2 min = new Point2(
				myBox.Min.X - x,
				myBox.Min.Y - y);

			Point2 max = new Point2(
				myBox.Max.X + x,
				myBox.Max.Y + y);

			return new Box2(min, max);
		}

		#endregion // Contains, IsOutside, Extend

		#region Translate, Rotate

		/// <summary>
		/// Translates this box according to the given translation in each direction, i.e., moves the box in the given directions.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="x">The amount along the X direction.</param>
		/// <param name="y">The amount along the Y direction.</param>
		/// <returns>A new box moved in the specified directions.</returns>
		/// <exception cref="ArgumentException">When any of the arguments is NaN.</exception>
		public static Box2 Translate(this Box2 myBox, double x, double y)
		{
			if (double.IsNaN(x))
			{
				throw new ArgumentException("The x argument cannot be NaN.", "x");
			}
			if (double.IsNaN(y))
			{
				throw new ArgumentException("The y argument cannot be NaN.", "y");
			}

			// Min and Max move by the same amount, so the size is unchanged.
			Point2 min = new Point2(
				myBox.Min.X + x,
				myBox.Min.Y + y);

			Point2 max = new Point2(
				myBox.Max.X + x,
				myBox.Max.Y + y);

			return new Box2(min, max);
		}

		/// <summary>
		/// Translates this box according to the given vector translation, i.e., moves the box in the direction of the translation vector so that 
		/// both min and max points of this box will be advanced in the same direction and with the same magnitude as the specified vector.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="vector">The translation vector.</param>
		/// <returns>A new box moved accordingly based on the translation vector.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Translate(this Box2 myBox, Vector2 vector)
		{
			if (Vector2.IsNull(vector))
			{
				throw new ArgumentNullException("vector", "The vector argument cannot be null.");
			}

			// The vector is applied component-wise through the scalar overload, which also
			// performs that overload's NaN checks.
			return myBox.Translate(vector.X, vector.Y);
		}

		/// <summary>
		/// Rotates this box by the specified angle value around the given center of rotation.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="angle">The angle to rotate.</param>
		/// <param name="centerOfRotation">The center of rotation.</param>
		/// <returns>A new box rotated according to the specification.</returns>
		/// <remarks>
		/// A new axis aligned box will be created with the bounding box of the rotated corners. This means that the resulting box 
		/// may be larger than the real size of the rotated box.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Rotate(this Box2 myBox, Angle angle, Point2 centerOfRotation)
		{
			if (Angle.IsNull(angle))
			{
				throw new ArgumentNullException("angle", "The angle argument cannot be null.");
			}

			if (Point2.IsNull(centerOfRotation))
			{
				throw new ArgumentNullException("centerOfRotation", "The centerOfRotation argument cannot be null.");
			}

			// create each corner of the box as a vector from the center of rotation
			Point2 myBoxMinMax = new Point2(myBox.Min.X, myBox.Max.Y);
			// Min and Max give only two corners. The other two mix Min.X with Max.Y and Max.X with
			// Min.Y.
			Point2 myBoxMaxMin = new Point2(myBox.Max.X, myBox.Min.Y);

			// The corners are expressed relative to the center so that the vector rotation turns
			// them about centerOfRotation instead of about the origin.
			Vector2 minMinRotationVector = myBox.Min - centerOfRotation;
			Vector2 maxMaxRotationVector = myBox.Max - centerOfRotation;
			Vector2 minMaxRotationVector = myBoxMinMax - centerOfRotation;
			Vector2 maxMinRotationVector = myBoxMaxMin - centerOfRotation;

			// rotate all corners according to the given angle
			Vector2 minMinRotated = minMinRotationVector.Rotate(angle);
			Vector2 maxMaxRotated = maxMaxRotationVector.Rotate(angle);
			Vector2 minMaxRotated = minMaxRotationVector.Rotate(angle);
			Vector2 maxMinRotated = maxMinRotationVector.Rotate(angle);

			// add again the center of rotation to each rotated point
			Point2 minMin = centerOfRotation + minMinRotated;
			// Adding the center back moves each rotated corner from center-relative coordinates to
			// absolute ones.
			Point2 maxMax = centerOfRotation + maxMaxRotated;
			Point2 minMax = centerOfRotation + minMaxRotated;
			Point2 maxMin = centerOfRotation + maxMinRotated;

			// find the new min and max boundaries of the bounding box
			double[] newMinX = new double[] { minMax.X, minMin.X, maxMax.X, maxMin.X };
			double[] newMinY = new double[] { minMax.Y, minMin.Y, maxMax.Y, maxMin.Y };
			// Sorting each coordinate array puts the smallest value at index 0 and the largest at
			// the end. These become the bounding box of the four rotated corners. All four corners
			// are needed, because after rotation any of them can become the extreme in X or Y.
			Array.Sort(newMinX);
			Array.Sort(newMinY);

			Point2 newMin = new Point2(newMinX[0], newMinY[0]);
			// For example, a unit box from (0,0) to (1,1) rotated a quarter turn about the origin
			// gives X values in [-1,0] and Y values in [0,1]. A forty-five degree turn gives a
			// wider bounding box than the rotated square itself.
			Point2 newMax = new Point2(newMinX[newMinX.Length - 1], newMinY[newMinY.Length - 1]);

			// The result is always axis-aligned, so rotating a box and then rotating it back
			// generally gives a larger box than the original.
			return new Box2(newMin, newMax);
		}

		#endregion // Translate, Rotate

		#region Intersect

		/// <overloads>Calculates the intersection area of a box with a line, segment or another box.</overloads>
		/// <summary>
		/// Calculates the intersection between this box and a given one. Returns a null box if the boxes do not intersect.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <returns>The intersection box created from both boxes.</returns>
		/// <remarks>
		/// This method uses no epsilon value, so it performs a raw comparison without any tolerance. If you need to compare boxes using 
		/// some tolerance, use the overload that takes the epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Intersect(this Box2 myBox, Box2 box)
		{
			return myBox.Intersect(box, 0);
		}

		/// <summary>
		/// Calculates the intersection between this box and a given one. Returns a null box if the boxes do not intersect.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="box">The box.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>The intersection box created from both boxes.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static Box2 Intersect(this Box2 myBox, Box2 box, double epsilon)
		{
			// This is the only overload here that checks the box through ArgumentValidation
			// instead of Box2.IsNull.
			ArgumentValidation.CheckForNullReference(box, "box");
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// The overlap along each axis is the larger of the mins up to the smaller of the
			// maxes. For example, X ranges [0,4] and [2,6] give [2,4].
			double intersectMinX = Math.Max(myBox.Min.X, box.Min.X);
			double intersectMaxX = Math.Min(myBox.Max.X, box.Max.X);
			double intersectMinY = Math.Max(myBox.Min.Y, box.Min.Y);
			double intersectMaxY = Math.Min(myBox.Max.Y, box.Max.Y);

			// Equality is accepted, so boxes that only share an edge or a corner give a zero-width
			// or zero-area box instead of Box2.Null. With a positive epsilon, a gap no larger than
			// epsilon also passes. In that case the returned min can exceed the max by up to
			// epsilon.
			if (Algorithm.GreaterThanOrEquals(intersectMaxX, intersectMinX, epsilon) &&
				Algorithm.GreaterThanOrEquals(intersectMaxY, intersectMinY, epsilon))
			{
				return new Box2(intersectMinX, intersectMinY, intersectMaxX, intersectMaxY);
			}

			return Box2.Null;
		}

		/// <summary>
		/// Determines if a given line intersects this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="line">The line.</param>
		/// <returns>True if the given line intersects this box, false otherwise.</returns>
		/// <remarks>
		/// This method uses no epsilon value, so it performs a raw comparison without any tolerance. If you need to compare boxes using 
		/// some tolerance, use the overload that takes the epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Intersect(this Box2 myBox, Line2 line)
		{
			return myBox.Intersect(line, 0);
		}

		/// <summary>
		/// Determines if a given line intersects this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="line">The line.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>True if the given line intersects this box, false otherwise.</returns>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Intersect(this Box2 myBox, Line2 line, double epsilon)
		{
			if (Line2.IsNull(line))
			{
				throw new ArgumentNullException("line", "The line argument cannot be null.");
			}

			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// A box whose Min and Max are equal within epsilon is a single point. It meets the
			// line only when the line passes through that point. Otherwise the code falls through
			// to the tests below.
			if (myBox.Min.Equals(myBox.Max, epsilon) && Line2Extensions.Contains(line, myBox.Min, epsilon))
			{
				// box has no area, i.e., is just a point, and the point lies inside the line
				return true;
			}

			// An almost-degenerate box is treated as the segment line through Min and Max. The
			// result is then decided only by whether the given line contains that line, with no
			// further crossing tests.
			if (myBox.IsAlmostDegenerate(epsilon))
			{
				// one of the box's edges collapsed into a single value

				// check if the line is equal to the collapsed edge
				return Line2Extensions.Contains(line, new Line2(myBox.Min, myBox.Max), epsilon);
			}

			// A line that is almost degenerate is reduced to its definition point, and it meets
			// the box when that point lies inside.
			if (line.IsAlmostDegenerate(epsilon) && myBox.Contains(line.DefinitionPoint, epsilon))
			{
				// line has no area, i.e, it's one point only, and it lies inside the box
				return true;
			}

			// create the four segments of this box
			Point2 tl = new Point2(myBox.Min.X, myBox.Max.Y);
			Point2 br = new Point2(myBox.Max.X, myBox.Min.Y);
			Point2 bl = myBox.Min;
			Point2 tr = myBox.Max;

			// four segments attached to the four edges
			Segment2 topSegment = new Segment2(tl, tr);
			Segment2 rightSegment = new Segment2(tr, br);
			Segment2 bottomSegment = new Segment2(br, bl);
			Segment2 leftSegment = new Segment2(tl, bl);

			// check if line is equal to any of the box segments
			if (Line2Extensions.Contains(line, topSegment, epsilon) ||
				Line2Extensions.Contains(line, rightSegment, epsilon) ||
				Line2Extensions.Contains(line, bottomSegment, epsilon) ||
				Line2Extensions.Contains(line, leftSegment, epsilon))
			{
				return true;
			}

			// calculate the intersection of the line with each segment
			Point2 topIntersect = Line2Extensions.Intersect(line, topSegment, epsilon);
			Point2 bottomIntersect = Line2Extensions.Intersect(line, bottomSegment, epsilon);
			Point2 rightIntersect = Line2Extensions.Intersect(line, rightSegment, epsilon);
			Point2 leftIntersect = Line2Extensions.Intersect(line, leftSegment, epsilon);

			// check for any point intersection with the line
			Point2[] intersection = new Point2[] { topIntersect, bottomIntersect, rightIntersect, leftIntersect };

			// Two crossings can meet at a shared corner, which is why duplicates are skipped. Only
			// whether the list is empty affects the result, so the de-duplication does not change
			// it.
			List<Point2> uniqueIntersections = new List<Point2>();
			foreach (Point2 point in intersection)
			{
				// Point2.Null marks an edge that the line does not cross.
				if (point != Point2.Null && !uniqueIntersections.Contains(point))
				{
					uniqueIntersections.Add(point);
				}
			}

			return uniqueIntersections.Count != 0;
		}

		/// <summary>
		/// Determines if a given segment intersects this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <returns>True if the given segment intersects this box, false otherwise.</returns>
		/// <remarks>
		/// This method uses no epsilon value, so it performs a raw comparison without any tolerance. If you need to compare boxes using 
		/// some tolerance, use the overload that takes the epsilon argument.
		/// </remarks>
		/// <exception cref="ArgumentNullException">When any of the arguments is null.</exception>
		public static bool Intersect(this Box2 myBox, Segment2 segment)
		{
			return myBox.Intersect(segment, 0);
		}

		/// <summary>
		/// Determines if a given segment intersects this box.
		/// </summary>
		/// <param name="myBox">This box.</param>
		/// <param name="segment">The segment.</param>
		/// <param name="epsilon">The epsilon value to use in the comparison (see remarks for more information).</param>
		/// <returns>True if the given segment intersects this box, false otherwise.</returns>
		public static bool Intersect(this Box2 myBox, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}

			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// A point-sized box can only meet the segment if that point lies on the segment.
			if (myBox.Min.Equals(myBox.Max, epsilon) && !Segment2Extensions.Contains(segment, myBox.Min, epsilon))
			{
				// box has no area, i.e., it's degenerate to just one point, and this point is not part of the segment
				return false;
			}

			// A box that is almost degenerate is handled as a single segment from Min to Max. A
			// segment that does not meet it through IntersectParallel is rejected here.
			if (myBox.IsAlmostDegenerate(epsilon) && !Segment2Extensions.IntersectParallel(new Segment2(myBox.Min, myBox.Max), segment, epsilon))
			{
				// box is almost degenerate, i.e., one of the edges collapsed into just one value, and the segment is not parallel to it
				return false;
			}

			// A segment that is almost a single point is judged by its Begin point alone.
			if (segment.IsAlmostDegenerate(epsilon) && !myBox.Contains(segment.Begin, epsilon))
			{
				// segment is degenerate to just one point, and it's outside this box
				return false;
			}

			// These four bounding tests must run before the implicit test below. The implicit test
			// uses the infinite supporting line, so a segment lying wholly beside the box could
			// still have corners on both sides of that line. Both endpoints must be beyond the
			// same edge for the test to reject.
			if (Algorithm.GreaterThan(segment.Begin.X, myBox.Max.X, epsilon) && Algorithm.GreaterThan(segment.End.X, myBox.Max.X, epsilon))
			{
				// segment is outside the bounding box in X direction
				return false;
			}

			if (Algorithm.LessThan(segment.Begin.X, myBox.Min.X, epsilon) && Algorithm.LessThan(segment.End.X, myBox.Min.X, epsilon))
			{
				// segment is outside the bounding box in X direction
				return false;
			}

			if (Algorithm.GreaterThan(segment.Begin.Y, myBox.Max.Y, epsilon) && Algorithm.GreaterThan(segment.End.Y, myBox.Max.Y, epsilon))
			{
				// segment is outside the bounding box in Y direction
				return false;
			}

			if (Algorithm.LessThan(segment.Begin.Y, myBox.Min.Y, epsilon) && Algorithm.LessThan(segment.End.Y, myBox.Min.Y, epsilon))
			{
				// segment is outside the bounding box in Y direction
				return false;
			}

			// calculate implicit value of the four points of this box
			double myBoxMin = Segment2Extensions.Evaluate(segment, myBox.Min);
			double myBoxMax = Segment2Extensions.Evaluate(segment, myBox.Max);
			double myBoxMinMax = Segment2Extensions.Evaluate(segment, new Point2(myBox.Min.X, myBox.Max.Y));
			double myBoxMaxMin = Segment2Extensions.Evaluate(segment, new Point2(myBox.Max.X, myBox.Min.Y));

			// A corner whose implicit value lies within epsilon of zero fails both the "greater"
			// and the "less" test. A box that touches the segment's supporting line at a corner
			// therefore counts as intersecting.
			if ((Algorithm.GreaterThan(myBoxMin, 0, epsilon)) &&
				(Algorithm.GreaterThan(myBoxMax, 0, epsilon)) &&
				(Algorithm.GreaterThan(myBoxMinMax, 0, epsilon)) &&
				(Algorithm.GreaterThan(myBoxMaxMin, 0, epsilon)) ||
				(Algorithm.LessThan(myBoxMin, 0, epsilon)) &&
				(Algorithm.LessThan(myBoxMax, 0, epsilon)) &&
				(Algorithm.LessThan(myBoxMinMax, 0, epsilon)) &&
				(Algorithm.LessThan(myBoxMaxMin, 0, epsilon)))
			{
				// when the implicit values of all four points of this box have the same sign, the whole box lies on one side of the 
				// segment, so the segment does not intersect it
				return false;
			}

			// The segment passed every rejection test: its bounds overlap the box, and the box
			// straddles or touches its supporting line.
			return true;
		}

		#endregion // Intersect

		#endregion // Public methods
	}
}
