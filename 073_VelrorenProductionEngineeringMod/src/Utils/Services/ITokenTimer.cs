/*
 * Creates a timer bound to an action, started with a duration in minutes and stopped on request.
 */
using System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
  public interface ITokenTimer
  {
    ITokenTimer CreateInstance(Action action);
    void StartTimer(double minutes);
    void StopTimer();
  }
}
