/*
 * Maps data contract type names to types and back: an incoming name is looked up as a type with
 * the same simple name in this resolver's own namespace within the executing assembly, or else
 * handed to the known-type resolver, while outgoing types are written as their bare name with an
 * empty namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Reflection;


namespace Velroren.Production.Ofm.SecurityProviderShim
{
    public class MyResolver : DataContractResolver
    {
        private XmlDictionary dictionary = new XmlDictionary();

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            Type type = Assembly.GetExecutingAssembly().GetType(this.GetType().Namespace + "." + typeName, throwOnError: false);

            if (type != null)
            {
                return type;
            }

            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
        }

        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            typeName = dictionary.Add(type.Name);
            typeNamespace = dictionary.Add("");
            return true;
        }
    }

}
