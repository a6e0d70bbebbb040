namespace Velroren.Ocean.Coordinates.Internal
{
	using System;
	using System.Collections.Generic;
	using Velroren.Ocean.Geometry;

	/// <summary>
	/// Implements the IConcatenatedCoordinateOperations interface.
	/// </summary>
	internal class ConcatenatedCoordinateOperationsImpl : IConcatenatedCoordinateOperations, ICoordinateOperation
	{
		#region Fields (1) 

		private IList<ICoordinateOperation> m_Operations;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Initializes an empty instance of a ConcatenatedCoordinateOperations.
		/// </summary>
		public ConcatenatedCoordinateOperationsImpl()
		{
			// Empty.
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Validates and configures the operation.
		/// </summary>
		/// <param name="operations"></param>
		/// <returns></returns>
		public ReturnStatus Configure(IList<ICoordinateOperation> operations)
		{
			// The list is stored before it is checked, so even a failed Configure leaves the chain
			// in place.
			m_Operations = operations;

			ICoordinateOperation previous = null;
			int counter = 0;

			foreach (var allcurrent in operations)
			{
				ICoordinateOperation current = allcurrent;
				counter++;

				if (counter != 1)
				{
					// Neighbouring steps must agree on units: once a step has ended in SI units
					// (ToSI or FromSIToSI), the next step must begin from SI units (FromSI or
					// FromSIToSI).
					PrePostUnitConversions tempPrev = previous.UnitConversion;
					PrePostUnitConversions tempCurr = current.UnitConversion;

					bool match = true;

					// A previous step with no ToSI flag places no limit on the step that follows
					// it.
					if (tempPrev == PrePostUnitConversions.ToSI ||
						tempPrev == PrePostUnitConversions.FromSIToSI)
					{
						if (tempCurr == PrePostUnitConversions.FromSI ||
							tempCurr == PrePostUnitConversions.FromSIToSI)
						{
							// OK.
						}
						else
						{
							match = false;
						}
					}

					if (!match)
					{
						// The error message joins the two mismatched steps' text so the failing
						// pair can be identified.
						return new ReturnStatus(ReturnStatusCode.ErrorCoordinateOperationsDoNotMatch, previous.ToString() + current.ToString());
					}
				}

				previous = current;
			}

			return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
		}

		/// <summary>
		/// Gets the <see cref="ICoordinateOperation"/>s that are used to construct 
		/// this concatenated coordinate operation.
		/// </summary>
		public IList<ICoordinateOperation> CoordinateOperations
		{
			get
			{
				return m_Operations;
			}
		}

		/// <summary>
		/// Converts a reference to a point within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="point">The point within the source space to convert to the target space within
		/// this <see cref="IConcatenatedCoordinateOperations"/>.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If <paramref name="point" /> was not already in the source space, ErrorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than ErrorNonSourceSpacePoint is returned.
		/// </returns>
		/// <remarks>See <see cref="ICoordinateOperation.Convert(ref Point3)"/> for more details.</remarks>
		public ReturnStatus Convert(ref Point3 point)
		{
			Point3[] points = new Point3[1];
			points[0] = point;

			ReturnStatus ret = Convert(ref points);

			point = points[0];

			return ret;
		}

		/// <summary>
		/// Converts a reference to an array of points within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="points">The points within the source space to convert to the target space within
		/// this <see cref="IConcatenatedCoordinateOperations"/>.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If any point within <paramref name="points" /> was not already in the source space, ErrorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than ErrorNonSourceSpacePoint is returned.
		/// </returns>
		/// <remarks>See <see cref="ICoordinateOperation.Convert(ref Point3[])"/> for more details.</remarks>
		public ReturnStatus Convert(ref Point3[] points)
		{
			// Each step works on the same array in place, so when a step fails the points are left
			// holding the partial result of the earlier steps.
			foreach (ICoordinateOperation operation in CoordinateOperations)
			{
				ReturnStatus ret = operation.Convert(ref points);

				// if it fails we return.
				if (ret.IsError())
				{
					return ret;
				}
			}

			return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
		}

		/// <summary>
		/// Converts a reference to a point within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="points">The points within the source space to convert to the target space within
		/// this <see cref="IConcatenatedCoordinateOperations"/> where the length of the second dimension controls
		/// the processing.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If any point within <paramref name="points" /> was not already in the source space, ErrorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than ErrorNonSourceSpacePoint is returned.
		/// </returns>
		/// <remarks>The length of the second dimension controls the processing in the following way. An array of with
		/// one column is processed as if it contains only the X coordinates, on the other hand, an array with
		/// two columns is processed as if it contains X and Y coordinates, and array with three or more
		/// columns is processed as if it contain X, Y and Z coordinates.
		/// See <see cref="ICoordinateOperation.Convert(ref Point3)"/> for more details.</remarks>
		public ReturnStatus Convert(ref double[,] points)
		{
			foreach (ICoordinateOperation operation in CoordinateOperations)
			{
				ReturnStatus ret = operation.Convert(ref points);

				// if it fails we return.
				if (ret.IsError())
				{
					return ret;
				}
			}

			return new ReturnStatus(ReturnStatusCode.Ok, string.Empty);
		}

		#endregion Methods 

		#region ICoordinateOperation Members

		/// <summary>
		/// Gets the <see cref="PrePostUnitConversions"/> indicating if this local operation is 
		/// defined in terms of unit of measure other than the SI units.
		/// </summary>
		/// <remarks>See <see cref="PrePostUnitConversions"/> for more details.
		/// 
		/// A local <see cref="IConcatenatedCoordinateOperations"/> is always <see cref="PrePostUnitConversions.None"/>.
		/// </remarks>
		public PrePostUnitConversions UnitConversion
		{
			get 
			{
				// The chain reports None, since each step inside it handles its own unit
				// conversions.
				return PrePostUnitConversions.None;
			}
		}

		#endregion ICoordinateOperation Members
	}
}
