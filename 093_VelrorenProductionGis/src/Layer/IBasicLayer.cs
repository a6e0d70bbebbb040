using System;

namespace Velroren.Production.Gis.Layer
{
	/// <summary>
	/// Defines the basic interface that an layer.
	/// </summary>
	public interface IBasicLayer : IDisposable
	{
		/// <summary>
		/// Layers are disposable, so owners must dispose them when removed.
		/// </summary>
		string  Id
		{
			set;
			get;
		}
	}
}
