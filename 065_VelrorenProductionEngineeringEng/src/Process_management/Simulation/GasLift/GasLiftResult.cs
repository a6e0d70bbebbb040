/*
 * Turns the engine's gas lift design response into an IGasLiftResults object. The constructor does
 * all the work. It converts the static liquid level, the gradient lines and the ppmax lines into
 * pairs of Vertex endpoints. It converts each engine valve into an UnloadingValve and wraps the
 * nested DIP response in a DIPResult. The list properties hand out the private field instances
 * themselves, not copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
   internal class GasLiftResult : ResultBase, IGasLiftResults
   {

      public IDIPResults DIPResults { get; private set; }
      public IList<UnloadingValve> UnloadingValves => _unloadingValves;

      public Tuple<Vertex, Vertex> StaticLiquidLevel => _staticLiquidLevel;

      public IList<Tuple<Vertex, Vertex>> GradientLines => _gradientLines;

      public IList<Tuple<Vertex, Vertex>> PPMaxLines => _ppMaxLines;

      public bool Success { get; private set; }

      private readonly IList<UnloadingValve> _unloadingValves = new List<UnloadingValve>();
      private readonly Tuple<Vertex, Vertex> _staticLiquidLevel;
      private readonly IList<Tuple<Vertex, Vertex>> _gradientLines = new List<Tuple<Vertex, Vertex>>();
      private readonly IList<Tuple<Vertex, Vertex>> _ppMaxLines = new List<Tuple<Vertex, Vertex>>();

      public GasLiftResult(GasLiftDesignResponseMessage responseMessage, bool success, Messages messages,
         string outputFileContent, string summaryFileContent)
      {
         Success = success;
         AddEngineMessages(messages);

         // On failure the response message is never read, so it may be null. StaticLiquidLevel
         // stays null, the three lists stay empty, and the output and summary text is kept only in
         // the DIPResult built from the messages.
         if (!success)
         {
            DIPResults = new DIPResult(messages,
               outputFileContent,
               summaryFileContent);
            return;
         }

         // Each engine point is copied into a Vertex field by field, start and end separately, so
         // the result keeps only plain doubles.
         var staticLiquidLevelStart = new Vertex
         {
            X = responseMessage.staticLiquidLevel.start.x,
            Y = responseMessage.staticLiquidLevel.start.y
         };

         var staticLiquidLevelEnd = new Vertex
         {
            X = responseMessage.staticLiquidLevel.end.x,
            Y = responseMessage.staticLiquidLevel.end.y
         };

         _staticLiquidLevel = new Tuple<Vertex, Vertex>(staticLiquidLevelStart, staticLiquidLevelEnd);

         // Replaces the empty list from the field initializer with a new list holding one
         // start/end pair per gradient line, in the engine's order. An empty engine list gives an
         // empty result list.
         _gradientLines = responseMessage.gradientLines.Select(gradientLine =>
         {
            var gradientLineStart = new Vertex
            {
               X = gradientLine.start.x,
               Y = gradientLine.start.y
            };

            return new Tuple<Vertex, Vertex>(gradientLineStart
               , new Vertex
               {
                  X = gradientLine.end.x,
                  Y = gradientLine.end.y
               });
         }).ToList();

         _ppMaxLines = responseMessage.ppmaxLines.Select(ppmaxLine =>
         {
            var gradientLineStart = new Vertex
            {
               X = ppmaxLine.start.x,
               Y = ppmaxLine.start.y
            };

            return new Tuple<Vertex, Vertex>(gradientLineStart
               , new Vertex
               {
                  X = ppmaxLine.end.x,
                  Y = ppmaxLine.end.y
               });
         }).ToList();

         // The DIP part gets a literal true for success, because this branch runs only after the
         // whole calculation succeeded.
         DIPResults = new DIPResult(responseMessage.dipResponseMessage, true, messages,
            outputFileContent, summaryFileContent);

         // ForEach means unloadingValves is a List. An unknown valve status makes the
         // UnloadingValve constructor throw, which aborts this constructor.
         responseMessage.unloadingValves.ForEach(x => _unloadingValves.Add(new UnloadingValve(x)));
      }
   }
}
