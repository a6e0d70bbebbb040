namespace Velroren.Production.Common.Diagnostics
{
	/// <summary>
	/// Realizes an object as TResult: the object itself, a diagnostics
	/// <see cref="IObjectSource{T}"/> (such as a status that is an <see cref="IStatusReaderSource"/>),
	/// or whatever the Radix realizer accepts.
	/// </summary>
	internal static class RealizerHelper
	{
		internal static bool TryRealize<TResult> (object candidate, out TResult result) where TResult : class
		{
			var source = candidate as IObjectSource<TResult>;

			if (source != null && !(candidate is TResult)) {
				result = source.GetSourcedObject ();

				return result != null;
			}

			return Radix.RealizerHelper.TryRealize (candidate, out result);
		}
	}
}
