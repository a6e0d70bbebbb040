/*
 * Defines how a web API property value is read, set and updated as DiscriminatedValue objects,
 * either directly or within a batch sequence.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	public abstract class WebApiValueAccessor
	{
		public abstract DiscriminatedValue Get();
		public abstract void Set(BatchSequence batch, DiscriminatedValue value);
		public abstract void Update(DiscriminatedValue value);
		public abstract DiscriminatedValue Get(BatchSequence batch);
		/// <summary>
		/// Turns the tag and text into a primitive DiscriminatedValue and hands it to the abstract
		/// batch Set.
		/// </summary>
		public void Set(BatchSequence batch, DiscriminatedValueTag valueType, string stringRepresentation)
		{
			var discriminatedValue = DiscriminatedValue.CreatePrimitive(valueType, stringRepresentation);

			Set(batch, discriminatedValue);
		}
	}
}
