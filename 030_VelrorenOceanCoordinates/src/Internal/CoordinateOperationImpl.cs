namespace Velroren.Ocean.Coordinates.Internal
{
	using System;
	using Velroren.Ocean.Core;
	using Velroren.Ocean.Geometry;
	using Velroren.Ocean.Units;

	/// <summary>
	/// Implements <see cref="ICoordinateOperation"/>.
	/// </summary>
	internal class CoordinateOperationImpl : ICoordinateOperation
	{
		#region Fields (10) 

		readonly Matrix4 m_Matrix;
		PrePostUnitConversions m_PrePostUC;
		IUnitConverter m_PreConverterXY;
		IUnitConverter m_PreConverterZ;
		IUnitConverter m_PostConverterXY;
		IUnitConverter m_PostConverterZ;
		readonly LocalTransform m_Transform;
		readonly IUnitCatalog catalog;

		#endregion Fields 

		#region Methods (4) 

		/// <summary>
		/// Validates prePost conversion options and initializes the necessary parameters.
		/// </summary>
		/// <param name="prePost">Indicates the type of pre/post conversion.</param>
		private void SetupUnitConversion(PrePostUnitConversions prePost)
		{
			m_PrePostUC = prePost;

			if (prePost != PrePostUnitConversions.None)
			{
				// Metres is the SI unit used on the SI side of both the pre and post conversions.
				IUnit unit = catalog.GetUnit("m");

				// The flags are tested bit by bit, so FromSIToSI sets up both the pre and the post
				// converters.
				if ((prePost & PrePostUnitConversions.FromSI) > 0)
				{
					m_PreConverterXY = catalog.GetConverter(unit, m_Transform.SurfaceUnit);
					m_PreConverterZ = catalog.GetConverter(unit, m_Transform.VerticalUnit);

					// A missing converter fails construction here, so Convert can rely on the Z
					// converter being present whenever the XY one is.
					if (m_PreConverterXY == null)
					{
						throw new UnitServiceException(Resources.FailedToObtainPreConverterToSurface);
					}

					if (m_PreConverterZ == null)
					{
						throw new UnitServiceException(Resources.FailedToObtainPreConverterToVertical);
					}
				}

				if ((prePost & (PrePostUnitConversions.ToSI)) > 0)
				{
					m_PostConverterXY = catalog.GetConverter(m_Transform.SurfaceUnit, unit);
					m_PostConverterZ = catalog.GetConverter(m_Transform.VerticalUnit, unit);

					if (m_PostConverterXY == null)
					{
						throw new UnitServiceException(Resources.FailedToObtainPostConverterToSurface);
					}

					if (m_PostConverterZ == null)
					{
						throw new UnitServiceException(Resources.FailedToObtainPostConverterToVertical);
					}
				}
			}
		}

		/// <summary>
		/// Class Factory that creates an instance of <see cref="CoordinateOperationImpl"/>.
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="prePost"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		public static CoordinateOperationImpl CreateCoordinateOperationImpl(Matrix4 matrix, 
			PrePostUnitConversions prePost, LocalTransform parent)
		{
			return new CoordinateOperationImpl(matrix, prePost, parent, UnitCatalogImpl.CurrentCatalog);
		}

		/// <summary>
		/// Initializes an instance of a <see cref="CoordinateOperationImpl"/>.
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="prePost"></param>
		/// <param name="parent"></param>
		/// <param name="catalog"></param>
		private CoordinateOperationImpl(Matrix4 matrix,            
			PrePostUnitConversions prePost, LocalTransform parent,
            IUnitCatalog catalog)
		{
			m_Matrix = matrix;
			m_Transform = parent;
            this.catalog = catalog;

			SetupUnitConversion(prePost);
		}

		/// <summary>
		/// Converts a reference to a point within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="point">The point within the source space to convert to the target space within
		/// this <see cref="ICoordinateOperation"/>.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If <paramref name="point" /> was not already in the source space, errorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than errorNonSourceSpacePoint is returned.
		/// </returns>
		public ReturnStatus Convert(ref Point3 point)
		{
			Point3[] points = new Point3[] { point };

			ReturnStatus ret = Convert(ref points);

			point = points[0];

			return ret;
		}

		/// <summary>
		/// Converts a reference to a point within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="points">The points within the source space to convert to the target space within
		/// this <see cref="ICoordinateOperation"/> where the length of the second dimension controls
		/// the processing.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If any point within <paramref name="points" /> was not already in the source space, errorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than errorNonSourceSpacePoint is returned.
		/// </returns>
		/// <remarks>The length of the second dimension controls the processing in the following way. An array of with
		/// one column is processed as if it contains only the X coordinates, on the other hand, an array with
		/// two columns is processed as if it contains X and Y coordinates, and array with three or more
		/// columns is processed as if it contain X, Y and Z coordinates.
		/// </remarks>
		public ReturnStatus Convert(ref double[,] points)
		{
			ArgumentValidation.CheckForNullReference(points, "points");

			ReturnStatus ret;

			// Obtain the length of the dimensions of the incoming array.
			int count = points.GetLength(0);
			// The column count selects the axes read; missing axes become 0 and are not written
			// back. For example, a 5x2 array converts X and Y and treats Z as 0.
			int length = points.GetLength(1);

			// Allocated the internal array of Point3[].
			Point3[] internalpoints = new Point3[count];
			
			// Copies elements from points into internalpoints.
			for (int index = 0; index < count; index++)
			{
				double x = 0;
				double y = 0;
				double z = 0;

				if (length > 0)
					x = points[index, 0];

				if (length > 1)
					y = points[index, 1];

				if (length > 2)
					z = points[index, 2];

				internalpoints[index] = new Point3((double)x, (double)y, (double)z);
			}

			// Does the conversion using the internal point format.
			ret = Convert(ref internalpoints);

			// If OK, copies the results of the conversion back to the incoming array.
			if (ret.IsOk())
			{
				for (int index = 0; index < count; index++)
				{
					if (length > 0)
						points[index, 0] = internalpoints[index].X;

					if (length > 1)
						points[index, 1] = internalpoints[index].Y;

					if (length > 2)
						points[index, 2] = internalpoints[index].Z;
				}
			}

			return ret;
		}

		/// <summary>
		/// Converts a reference to a point within this <see cref="ICoordinateOperation"/>.
		/// </summary>
		/// <param name="points">The points within the source space to convert to the target space within
		/// this <see cref="ICoordinateOperation"/>.</param>
		/// <returns>Returns the operation result.  If everything succeeds, zero is returned.
		/// If any point within <paramref name="points" /> was not already in the source space, errorNonSourceSpacePoint will be returned.  
		/// If the conversion failed for another reason, and error code other than errorNonSourceSpacePoint is returned.
		/// </returns>
		public ReturnStatus Convert(ref Point3[] points)
		{
			ArgumentValidation.CheckForNullReference(points, "points");

			// Conversion from cartesian units.
			if (m_PreConverterXY != null)
			{
				for (int i = 0; i < points.Length; i++)
				{
					// X and Y use the surface converter, while Z uses the vertical converter. For
					// example, points given in metres are turned into the transform's own units
					// before the matrix is applied.
					points[i] = new Point3(m_PreConverterXY.Convert(points[i].X), m_PreConverterXY.Convert(points[i].Y), m_PreConverterZ.Convert(points[i].Z));
				}
			}

			// Transforms the points.
			m_Matrix.TransformPoints(points);

			// Conversion to cartesian units.
			if (m_PostConverterXY != null)
			{
				for (int i = 0; i < points.Length; i++)
				{
					points[i] = new Point3(m_PostConverterXY.Convert(points[i].X), m_PostConverterXY.Convert(points[i].Y), m_PostConverterZ.Convert(points[i].Z));
				}
			}

			// This always reports Ok; failures come out only as exceptions.
			return new ReturnStatus(ReturnStatusCode.Ok, Resources.ok);
		}

		#endregion Methods 

		#region ICoordinateOperation Members

		/// <summary>
		/// Gets a value indicating if this local operation is 
		/// defined in terms of unit of measure other than the SI units.
		/// </summary>
		/// <remarks>See <see cref="PrePostUnitConversions"/> for more details.</remarks>
		public PrePostUnitConversions UnitConversion
		{
			get 
			{
				return m_PrePostUC;
			}
		}

		#endregion ICoordinateOperation Members
	}
}
