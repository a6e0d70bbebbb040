/*
 * Pump-stage row with an ID set only by the constructor and an editable stage count; it always
 * reports itself as a new item and as its own associated data.
 */
using System;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views
{
    public class PumpStage : ViewModel, INewItem
    {
        public override string Title
        {
            get { throw new System.NotImplementedException(); }
        }

        public PumpStage()
        {
        }

        public PumpStage(int id, int num)
        {
            ID = id;
            StagesNumber = num;
        }

        public int ID { get; private set; }

        /// <summary>
        /// Unlike the bindable values elsewhere, this property raises no change notification.
        /// </summary>
        public int StagesNumber { get; set; }

        public bool IsNewInstance
        {
            get { return true; }
        }

        public object AssociatedData
        {
            get { return this; }
        }
    }
}
