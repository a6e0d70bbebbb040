/*
 * Returns a node's named attribute, creating and appending an empty one when it is missing.
 * Returns null when the node or its attribute collection is null, or when the attribute is missing
 * and the node has no owner document.
 */
using System.Xml;
namespace Velroren.Production.Engineering.Simulation.Olga
{
	internal static class XMLNodeExtensions
	{
		public static XmlAttribute GetAttribute(this XmlNode node, string attributeName)
		{
			if (node != null && node.Attributes != null)
			{
				var att = node.Attributes[attributeName];
				if (att == null && node.OwnerDocument != null)
				{
					att = node.OwnerDocument.CreateAttribute(attributeName);
					node.Attributes.Append(att);
				}
				return att;
			}
			return null;
		}
	}
}
