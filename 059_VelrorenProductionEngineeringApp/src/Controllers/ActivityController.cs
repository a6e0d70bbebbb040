/*
 * Exposes HTTP endpoints that hand activity requests to the shared TelemetryManager instance and
 * turn its results into status codes. The start endpoint returns an id, which the tags and stop
 * endpoints then take from the route, so a start call has to come before them for that id.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Velroren.Production.Engineering.AppMetricsCommon;

namespace Velroren.Production.Engineering.AppMetricsHost.Controllers;

[ApiController]
[Route("[controller]")]
[ValidateHeader]
public class ActivityController : ControllerBase
{
    [HttpPost]
    public IActionResult AddActivity([FromBody] ActivityRequest request)
    {
        // A false result from the manager is answered with 400, and no further detail is given to
        // the caller.
        if (TelemetryManager.Instance.AddActivity(request))
        {
            return Ok();
        }
        return BadRequest();
    }

    [HttpPost("start")]
    public IActionResult StartActivity([FromBody] ActivityRequest request)
    {
        // The returned id is wrapped in an ActivityResponse so the caller can pass it to the tags
        // and stop routes.
        var tempId = TelemetryManager.Instance.StartActivity(request);
        return Ok(new ActivityResponse { ActivityId = tempId });
    }

    [HttpPost("{id}/tags")]
    public IActionResult AddTags(Guid id, [FromBody] TagsRequest request)
    {
        if (!TelemetryManager.Instance.AddActivityTags(id, request))
        {
            return NotFound($"Activity by id {id} not found.");
        }
        return Ok();
    }

    [HttpPost("{id}/stop")]
    public IActionResult StopActivity(Guid id)
    {
        if (!TelemetryManager.Instance.StopActivity(id))
        {
            return NotFound($"Activity by id {id} not found.");
        }
        return Ok();
    }
}
