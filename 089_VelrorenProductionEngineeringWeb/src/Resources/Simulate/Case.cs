using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    /// <summary>
    /// Reads one case entry; a missing Cases token is signalled as an error on the status but the
    /// name is still loaded.
    /// </summary>
    internal class Case : ICases
	{
	    /// <summary>
	    /// The reference to the Json.
	    /// </summary>
	    private IJsonMapFacade jsonMapFacade;

	    /// <summary>
	    /// A reference to the status object.
	    /// </summary>
	    private IStatus status;

        /// <summary>
        /// The web service that is used to resolve the cases names.
        /// </summary>
	    private IPipesimWebService pipesimWebService;

        public Case(IPipesimWebService pipesimWebService, IJsonMapFacade jsonMapFacade, IStatus status)
        {
            this.pipesimWebService = pipesimWebService;
            this.jsonMapFacade = jsonMapFacade;
            this.status = status;

            ProcessJson();
        }

        public IStrictOption<string> Name { get; set; }

		/// <summary>
		/// Reads the cases and the name from the Json at construction.
		/// </summary>
		public virtual void ProcessJson()
		{
            // The Cases @id and @type are read into locals only and are not kept on the instance.
            var cases = string.Empty;
		    var casetype = string.Empty;

            if (jsonMapFacade.TokenExists("Cases"))
		    {
		        var casejson = jsonMapFacade.Get("Cases");

		        if (casejson != null)
		        {
		            if (casejson.TokenExists("@id"))
		            {
		                cases = casejson.Get<string>("@id");
		            }

                    if (casejson.TokenExists("@type"))
                    {
                        casetype = casejson.Get<string>("@type");
                    }
		        }
		    }
		    else
		    {
		        status.SignalError("Cases not found");
		    }

		    Name = LoadCaseName();
        }

		/// <summary>
		/// Return the case's Name
		/// </summary>
		private IStrictOption<string> LoadCaseName()
		{
            // Name is Some whenever the token exists, even if its value is empty.
            if (jsonMapFacade.TokenExists("Name"))
		    {
		        return StrictOption.Some(jsonMapFacade.Get<string>("Name"));
		    }

		    return StrictOption.None<string>();
        }
	}
}
