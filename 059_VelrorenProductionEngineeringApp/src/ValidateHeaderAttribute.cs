using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Primitives;

namespace Velroren.Production.Engineering.AppMetricsHost
{
    using Velroren.Production.Engineering.AppMetricsCommon;

    /// <summary>
    /// ValidateHeaderAttribute is a custom action filter attribute to be used on actions that need to be authorized by client ID.
    /// </summary>
    internal class ValidateHeaderAttribute : ActionFilterAttribute
    {
        #region Methods
        /// <summary>
        /// Invoke before the action method. Validate the header on action header.
        /// </summary>
        /// <param name="context">The action execution context.</param>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (context.HttpContext.Request.Headers.TryGetValue(TelemetryConstants.RequestIdName, out StringValues values))
            {
                if (HeaderValidator.Verify(values.FirstOrDefault()) == false)
                {
                    context.Result = new BadRequestObjectResult($"Invalid request ID.");
                }
            }
            else
            {
                context.Result = new BadRequestObjectResult($"Invalid request ID.");
            }

            base.OnActionExecuting(context);
        }
        #endregion
    }
}
