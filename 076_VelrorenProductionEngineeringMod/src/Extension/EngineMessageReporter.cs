/*
 * Collects error callbacks from the engine and logs each distinct one only once. A key built from
 * location, task id, severity and message is kept in a set, and only the first occurrence of a key
 * reaches EngineMessageLogger under the reporter's title.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
  public class EngineMessageReporter
  {
    private readonly string _title;
    private readonly HashSet<string> _errorMessages = new HashSet<string>();
    public IEnumerable<string> ErrorMessages => _errorMessages;

    public EngineMessageReporter(string title)
    {
      this._title = title;
    }

    /// <summary>
    /// Joins the four values with '|'. For example, ("Pump1", 3, 2, "low rate") gives
    /// "Pump1|3|2|low rate".
    /// </summary>
    private string GetKey(string locationr, int taskID, int severity, string message)
    {
      return $"{locationr}|{taskID}|{severity}|{message}";
    }
    
    /// <summary>
    /// taskID and severity arrive by ref but are only read here. A key is remembered for the
    /// reporter's whole lifetime, so a repeat is dropped however late it comes.
    /// </summary>
    public void OnErrorMessage(string location, ref int taskID, ref int severity, string message)
    {
      string key = GetKey(location, taskID, severity, message);
      if (_errorMessages.Contains(key))
      {
        return;
      }
      _errorMessages.Add(key);
      // A task id of 0 selects the generic wording; any other id is named in the message.
      string messageFull = taskID == 0
                             ? "Some equipment failed to execute, message: " + location + " msg: " + message
                             : $"Equipment: {location} failed, message: {message} taskId:{taskID}";
      EngineMessageLogger.LogMessage(severity, _title, messageFull);
    }
  }
}
