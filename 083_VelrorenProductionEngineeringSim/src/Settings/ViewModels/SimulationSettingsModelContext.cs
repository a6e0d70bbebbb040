/*
 * Carries the state for opening the simulation settings of a model: the active item and two flags
 * about flow correlation, tied to the model through its DurableId in the base class. It supports
 * custom serialization by writing the three values under fixed keys in GetObjectData and reading
 * them back in the protected constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
   [Serializable]
   public class SimulationSettingsModelContext : ModelContext
   {
      private const string ACTIVE_ITEM = "ACTIVE_ITEM";
      /// <summary>
      /// The key string differs from the constant's name. Both the writer and the reader use the
      /// constant, so they stay in step, but changing the string stops data written under the
      /// current key from being read.
      /// </summary>
      private const string IS_CURRENT_FLOW_CORRELATION = "IS_CURRENT_CORRELATION";
      private const string SET_CORRELATION_TAB = "SET_CORRELATION_TAB";

      public SimulationSettingsModelContext(Model.StandardDomain.Model model, bool isCurrentFlowCorrelation = false , bool setCorrelationTab = false, string activeItem = null)
      : base(model.DurableId)
      {
         IsCurrentFlowCorrelation = isCurrentFlowCorrelation;
         SetCorrelationTab = setCorrelationTab;
         ActiveItem = activeItem;
      }

      protected SimulationSettingsModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
      {
         IsCurrentFlowCorrelation = (bool)info.GetValue(IS_CURRENT_FLOW_CORRELATION, typeof(bool));
         SetCorrelationTab = (bool)info.GetValue(SET_CORRELATION_TAB, typeof(bool));
         ActiveItem = (string)info.GetValue(ACTIVE_ITEM, typeof(string));
      }

      public string ActiveItem { get; private set; }

      public bool IsCurrentFlowCorrelation { get; private set; }

      public bool SetCorrelationTab { get; private set; }

      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          base.GetObjectData(info, context);
          info.AddValue(IS_CURRENT_FLOW_CORRELATION, IsCurrentFlowCorrelation);
          info.AddValue(SET_CORRELATION_TAB, SetCorrelationTab);
          info.AddValue(ACTIVE_ITEM, ActiveItem);
      }
   }
}
