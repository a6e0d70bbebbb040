/*
 * Exposes a POST endpoint that asks the host to stop the application. The host lifetime and logger
 * are supplied through the constructor, and the outcome is logged and reported to the caller.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Velroren.Production.Engineering.AppMetricsHost.Controllers;

[ApiController]
[Route("[controller]")]
[ValidateHeader]
public class ShutdownController : ControllerBase
{
    private IHostApplicationLifetime appLifetime;
    private ILogger<ShutdownController> logger;
    public ShutdownController(IHostApplicationLifetime appLifetime, ILogger<ShutdownController> logger)
    {
        this.appLifetime = appLifetime;
        this.logger = logger;
    }

    [HttpPost]
    public IActionResult Shutdown()
    {
        logger.LogInformation("Shutdown request received. Stopping app...");
        try
        {
            // This only signals the host to begin shutting down, so the OK response can still be
            // returned.
            appLifetime.StopApplication();
            return Ok("Shutting down");
        }
        catch (Exception ex)
        {
            // Any exception from the stop request is logged and answered with 500.
            logger.LogError(ex, "Failed to shutdown app");
            return StatusCode(500, "Failed to shutdown app");
        }
    }
}
