using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Automation
{
    /// <summary>
    /// Tags scene nodes with what they show, so picking and automation can tell them apart: an
    /// object type (such as "ConnectionViewObject"), a name and an automation id.
    /// </summary>
    internal static class UserDataUtility
    {
        internal sealed class UserData
        {
            public string ObjectType;
            public string Name;
            public string AutomationId;
        }

        public static void SetUserData(this SoNode node, string objectType, string name = "", string automationId = "")
        {
            node.UserData = new UserData { ObjectType = objectType, Name = name, AutomationId = automationId };
        }

        /// <summary>
        /// The tagged object type, or null for a node without a tag.
        /// </summary>
        public static object GetObjectType(SoNode node)
        {
            return (node.UserData as UserData)?.ObjectType;
        }
    }
}
