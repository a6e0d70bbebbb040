namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal interface ITerminateProcessCapability
    {
        void Terminate();
    }
}
