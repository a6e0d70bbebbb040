using System;
using Velroren.Ocean.Core;
using System.Collections.Generic;
using System.Globalization;

namespace Velroren.Ocean.Geometry 
{
	/// <summary>
	/// Represents an <see cref="IIndexedTriangleMesh"/>.
	/// </summary>
	public class IndexedTriangleMesh : IIndexedTriangleMesh 
	{
		/// <summary>
		/// Represents an empty mesh.
		/// </summary>
		public static readonly IIndexedTriangleMesh Empty = new IndexedTriangleMesh(new IndexedTriangle[0], new Point3[0], new Direction3[0]);

		private readonly IEnumerable<IndexedTriangle> triangles;
		private readonly IEnumerable<Point3> vertices;
		private readonly IEnumerable<Direction3> normals;

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexedTriangleMesh"/> class.
		/// </summary>
		/// <param name="triangles">The triangles.</param>
		/// <param name="vertices">The vertices.</param>
		/// <param name="normals">The normals.</param>
		public IndexedTriangleMesh(IEnumerable<IndexedTriangle> triangles, IEnumerable<Point3> vertices, IEnumerable<Direction3> normals) 
		{
			// Triangles and vertices must not be null. Normals are not checked and may be null.
			ArgumentValidation.CheckForNullReference(triangles, Resources.ExceptionTrianglesCannotBeNull);
			ArgumentValidation.CheckForNullReference(vertices, Resources.ExceptionVerticesCannotBeNull);
			// The sequences are stored without copying, so the mesh reflects later changes the
			// caller makes to them.
			this.triangles = triangles;
			this.vertices = vertices;
			this.normals = normals;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		public override string ToString() 
		{
			return String.Format(CultureInfo.InvariantCulture, "Triangles: {0}, Vertices: {1}", TriangleCount, VertexCount);
		}

		/// <summary>
		/// Gets the triangles.
		/// </summary>
		public IEnumerable<IndexedTriangle> Triangles 
		{
			get 
			{
				return triangles;
			}
		}

		/// <summary>
		/// Gets the wertices.
		/// </summary>
		public IEnumerable<Point3> Vertices 
		{
			get 
			{
				return vertices;
			}
		}

		/// <summary>
		/// Gets the normals.
		/// </summary>
		public IEnumerable<Direction3> Normals 
		{
			get 
			{
				return normals;
			}
		}

		/// <summary>
		/// Gets the number of triangles.
		/// </summary>
		public int TriangleCount 
		{
			get 
			{
				// A collection's Count is used when available. Otherwise the sequence is fully
				// enumerated on every call.
				ICollection<IndexedTriangle> tricount = triangles as ICollection<IndexedTriangle>;
				if (tricount == null) 
				{
					return GetCount<IndexedTriangle>(triangles);
				}
				return tricount.Count;
			}
		}

		/// <summary>
		/// Gets the number of vertecies.
		/// </summary>
		public int VertexCount 
		{
			get 
			{
				ICollection<Point3> vertexcount = vertices as ICollection<Point3>;
				if (vertexcount == null) 
				{
					return GetCount<Point3>(vertices);
				}
				return vertexcount.Count;
			}
		}

		/// <summary>
		/// Walks the whole sequence to count it, so a lazy sequence is evaluated again on each
		/// call.
		/// </summary>
		private static int GetCount<T>(IEnumerable<T> enumerable) 
		{
			int count = 0;
			IEnumerator<T> e = enumerable.GetEnumerator();
			while (e.MoveNext()) 
			{
				count++;
			}
			return count;
		}
	}
}
