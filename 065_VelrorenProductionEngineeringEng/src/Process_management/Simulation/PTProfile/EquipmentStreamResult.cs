/*
 * Groups the fluid stream results the engine reports at one piece of equipment, with the
 * equipment's label and result type.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.EngineService;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{

   public class EquipmentStreamResult
   {

      public StreamResultType Type { get; private set; }

      public string EquipmentLabel { get; private set; }

      public IList<FluidStreamResult> Results { get; private set; }

      public EquipmentStreamResult(StreamResultsAtEquipmentResponse streamResult)
      {
         EquipmentLabel = streamResult.equipment_label;
         Results = new List<FluidStreamResult>();

         // One FluidStreamResult per engine stream, in order; an empty streams list leaves Results
         // empty.
         streamResult.streams.ForEach(x=> Results.Add(new FluidStreamResult(x)));

         Type = streamResult.type;
      }
   }

}
