/*
 * Exposes a SPAN engine response through ISPANResult. The constructor keeps the
 * SPANResponseMessage, and every getter reads the member of the same name from that message each
 * time it is called; ErrorMessage is the one exception and reads EngineErrorMessages. Per-entry
 * values are returned as lists and most averages as single doubles.
 */
using System.Collections.Generic;
using Velroren.Production.EngineService.SPAN;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
   internal class SPANResult : ISPANResult
   {
       /// <summary>
       /// Assigned only by the constructor, so every getter reports whatever this message holds
       /// when the getter runs.
       /// </summary>
       private SPANResponseMessage result;
       public IList<string> CasingNames
       {
           get { return result.CasingNames; }
       }

       public IList<double> FormationDiameter
       {
           get { return result.FormationDiameter; }
       }

       public IList<double> FormationPenetration
       {
           get { return result.FormationPenetration; }
       }

       public IList<double> TotalPenetration
       {
           get { return result.TotalPenetration; }
       }

       public IList<double> CasingEntranceHoleDiameter
       {
           get { return result.CasingEntranceHoleDiameter; }
       }

       public IList<double> ChargeClearance
       {
           get { return result.ChargeClearance; }
       }

       public IList<double> TotalJetLength
       {
           get { return result.TotalJetLength; }
       }

       public IList<double> AreaOpenToFlow
       {
           get { return result.AreaOpenToFlow; }
       }

       public double AverageFormationPenetration
       {
           get { return result.AverageFormationPenetration; }
       }

       public double AverageChargeClearance
       {
           get { return result.AverageChargeClearance; }
       }

       public double AverageTotalPenetration
       {
           get { return result.AverageTotalPenetration; }
       }

       public double AverageFormationDiameter
       {
           get { return result.AverageFormationDiameter; }
       }

       /// <summary>
       /// Unlike the other averages this one is a list, which matches the type of the member it
       /// reads.
       /// </summary>
       public IList<double> AverageCasingEntranceHoleDiameter
       {
           get { return result.AverageCasingEntranceHoleDiameter; }
       }

       public IList<double> RemainingCasingStrength
       {
           get { return result.RemainingCasingStrength; }
       }

       public IList<double> FormationTunnelArea
       {
           get { return result.FormationTunnelArea; }
       }

       public IList<double> FormationTunnelVolume
       {
           get { return result.FormationTunnelVolume; }
       }
       public double AverageFormationTunnelArea
       {
           get { return result.AverageFormationTunnelArea; }
       }
       public double AverageFormationTunnelVolume
       {
           get { return result.AverageFormationTunnelVolume; }
       }
       public IList<double> GunAngles
       {
           get { return result.GunAngles; }
       }

       public IList<double> Coefficients
       {
           get { return result.Coefficients; }
       }

       /// <summary>
       /// Reads the message's EngineErrorMessages member, not a member named ErrorMessage.
       /// </summary>
       public SpanErrorMessage ErrorMessage
       {
           get { return result.EngineErrorMessages; }
       }

       /// <summary>
       /// The message passed here is the only data source for every property of this result.
       /// </summary>
       public SPANResult(SPANResponseMessage responseMessage)
       {
           result = responseMessage;
       }
   }
}
