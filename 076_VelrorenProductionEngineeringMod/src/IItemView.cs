/*
 * Places a model item in a view. It links an associated node to a folder view and a network view,
 * and stores a name, annotation settings, audit columns and two coordinate pairs.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IItemView
	{
		AnnotationLocation AnnotationLocation
		{
			get;
			set;
		}

		/// <summary>
		/// AnnotationOptions is a raw int rather than an enum, so any combination of values
		/// compiles.
		/// </summary>
		int AnnotationOptions
		{
			get;
			set;
		}

		ModelItem AssociatedNode
		{
			get;
			set;
		}

		FolderView FolderView
		{
			get;
			set;
		}

		int Id
		{
			get;
			set;
		}

		System.DateTime InsertDate
		{
			get;
			set;
		}

		string InsertUser
		{
			get;
			set;
		}

		string Name
		{
			get;
			set;
		}

		NetworkView NetworkView
		{
			get;
			set;
		}

		System.DateTime UpdateDate
		{
			get;
			set;
		}

		string UpdateUser
		{
			get;
			set;
		}

		double X
		{
			get;
			set;
		}

		double X1
		{
			get;
			set;
		}

		double Y
		{
			get;
			set;
		}

		double Y1
		{
			get;
			set;
		}
	}
}
