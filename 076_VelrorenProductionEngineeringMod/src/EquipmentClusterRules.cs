namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Which equipment of a geographic cluster stands for it: wells before other equipment, then
    /// the lower durable id.
    /// </summary>
    public class EquipmentClusterRules : GeographicClusterRules<Equipment>
    {
        protected override string GetKey(Equipment node)
        {
            return node.DurableId.Instance;
        }

        protected override int GetPriority(Equipment node)
        {
            return node is WellHead ? 2 : 0;
        }
    }
}
