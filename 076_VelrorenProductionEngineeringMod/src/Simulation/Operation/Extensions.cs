/*
 * Translates emulsion viscosity method values into the lower-case keywords the engine uses,
 * through a fixed lookup table and an extension method that reads it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Summary description for Extensions.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Holds one keyword per listed method. A method added to the enum but not added here has
        /// no keyword and makes ToEngineKeyword throw.
        /// </summary>
        private static System.Collections.Generic.IDictionary<EmulsionViscosityMethod, string> emulsionViscosityMethodMap = new System.Collections.Generic.Dictionary<EmulsionViscosityMethod, string>
        {
            { EmulsionViscosityMethod.ContinuousPhase, "continuousphase" },
            { EmulsionViscosityMethod.OilWaterVolumeRatio, "owratio" },
            { EmulsionViscosityMethod.OriginalWoelflin, "originalwoelflin" },
            { EmulsionViscosityMethod.WoelflinLoose, "woelflinloose" },
            { EmulsionViscosityMethod.WoelflinMedium, "woelflinmedium" },
            { EmulsionViscosityMethod.WoelflinTight, "woelflintight" },
            { EmulsionViscosityMethod.Brinkman, "brinkman" },
            { EmulsionViscosityMethod.VandVand, "vandvand" },
            { EmulsionViscosityMethod.VandBarneaMizrahi, "vandbarneamizrahi" },
            { EmulsionViscosityMethod.VandUser, "vanduser" },
            { EmulsionViscosityMethod.Richardson, "richardson" },
            { EmulsionViscosityMethod.LevitonLeighton, "levitonleighton" },
            { EmulsionViscosityMethod.UserTable, "usertable" },
            { EmulsionViscosityMethod.KendallMonroe, "kendallmonroe" },
        };

        /// <summary>
        /// Looks the value up in the map; for example, OilWaterVolumeRatio gives "owratio". Any
        /// unmapped value, including an integer cast to the enum outside its defined members,
        /// raises a plain System.Exception instead of returning null.
        /// </summary>
        internal static string ToEngineKeyword(this EmulsionViscosityMethod emulsionViscosityMethod)
        {
            if (emulsionViscosityMethodMap.ContainsKey(emulsionViscosityMethod))
            {
                return emulsionViscosityMethodMap[emulsionViscosityMethod];
            }
            throw new System.Exception(@"Emulsion viscosity method not found");
        }
    }
}
