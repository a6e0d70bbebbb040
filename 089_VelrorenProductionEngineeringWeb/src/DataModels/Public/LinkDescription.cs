/*
 * Binds one callable link to its service and target id. The constructor stores a label, a return
 * type and an executer delegate, and Execute calls that delegate with the stored service and id
 * plus the caller's status and request body, returning whatever optional result the delegate
 * produces.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using System;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class LinkDescription : ILinkDescription
    {
        private readonly Func<IPipesimWebService, Uri, IStatus, IISJsonLdSerializable, IStrictOption<object>> _executer;
        private readonly Uri _id;
        private readonly IPipesimWebService _service;

        public LinkDescription(IPipesimWebService service, string label, Type ret,
            Uri id,
            Func<IPipesimWebService, Uri, IStatus, IISJsonLdSerializable, IStrictOption<object>> executer)
        {
            _id = id;
            _service = service;
            _executer = executer;
            Label = label;
            Returns = ret;
        }

        public string Label { get; private set; }

        public Type Returns { get; private set; }

        public IStrictOption<object> Execute(IStatus status, IISJsonLdSerializable requestBody)
        {
            return _executer(_service, _id, status, requestBody);
        }
    }
}
