/*
 * Serializable model context that adds the durable id of an optional model item to the model id
 * kept by the base class. A null item gives a null id. The serialization constructor and
 * GetObjectData read and write that id under one shared key, after the base class handles its own
 * data.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views.Fluid
{
	using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
	[Serializable]
	public class FluidsModelContext : ModelContext
	{
		public DurableId ModelItemDurableId { get; private set; }

		/// <summary>
		/// The same key links writing and reading, so renaming it stops stored contexts from
		/// loading their item id.
		/// </summary>
		private const string ITEM_ID = "ITEM_ID";

		public FluidsModelContext(Model model, ModelItem modelItem) : base(model.DurableId)
		{
			this.ModelItemDurableId = modelItem == null ? null : modelItem.DurableId;
		}

		protected FluidsModelContext(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
			this.ModelItemDurableId = (DurableId)info.GetValue(ITEM_ID, typeof(DurableId));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(ITEM_ID, this.ModelItemDurableId);
		}
	}
}
