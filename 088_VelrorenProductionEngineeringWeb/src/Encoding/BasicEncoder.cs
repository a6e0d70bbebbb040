/*
 * Encodes a domain object as a small dictionary that holds a link-style identity and a type name,
 * but only for objects that implement INuIdentifiable. The public Encode checks for that interface
 * and passes the object to the private overload. That overload gets the identity from
 * IdentityEncoder and the type name from the metadata provider.
 */
using JetBrains.Annotations;
using Newtonsoft.Json.Bson;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Properties;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Encoding
{
  public class BasicEncoder : IBasicEncoder
  {
    /// <summary>
    /// Objects that aren't INuIdentifiable yield an empty result and an error on the status, not an
    /// exception.
    /// </summary>
    public IStrictOption<Dictionary<string, object>> Encode(IDomainObject domainObject, IUrlHelper urlHelper, IStatus status, IDomainObjectMetadataProvider provider)
    {
      if (domainObject is INuIdentifiable identifiable1)
        return this.Encode(identifiable1, urlHelper, provider, status);
      // The error carries an empty Guid, and the runtime type fills both placeholders of the
      // message format.
      status.SignalError(Guid.Empty, string.Format(StringResources.EncodeObjectNotFound, (object) domainObject.GetType(), (object) domainObject.GetType()));
      return StrictOption.None<Dictionary<string, object>>();
    }

    /// <summary>Сериализовать <see cref="T:Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable" /> объект в словарь со ссылками</summary>
    /// <param name="identifiable">Объект для сериализации</param>
    /// <param name="urlHelper">Помощник для построения ссылок</param>
    /// <param name="provider">Провайдер метаданных об объекте</param>
    /// <param name="status">статус, в котором сообщается о возникших ошибках или предупреждениях в ходе выполнения операции</param>
    /// <returns>Представление объекта в виде словаря</returns>
    private IFallibleOption<Dictionary<string, object>> Encode([NotNull] INuIdentifiable identifiable, [NotNull] IUrlHelper urlHelper, [NotNull] IDomainObjectMetadataProvider provider, [NotNull] IStatus status)
    {
      // The lambda receives the relative id that IdentityEncoder derives from DurableId.
      return IdentityEncoder.Encode(urlHelper, identifiable.DurableId, provider, status).AndThenTryTo<string, Dictionary<string, object>>((Func<string, Dictionary<string, object>>) (relativeId =>
      {
        // The lookup uses the runtime type's full name, so a subclass gets its own meta name.
        string metaNameFromFullName = provider.GetMetaNameFromFullName(identifiable.GetType().FullName);
        // The result holds exactly two entries, "@id" and "@type".
        return new Dictionary<string, object>()
        {
          {
            "@id",
            (object) relativeId
          },
          {
            "@type",
            (object) metaNameFromFullName
          }
        };
      }));
    }
  }
}
