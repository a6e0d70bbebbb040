/*
 * Serves resources embedded in loaded assemblies through WebRequest for URIs with the
 * packman.resource: scheme, once RegisterPrefix has made the factory handle that scheme. The URI
 * host is an assembly GUID and the path is /baseName/resourceName. The request finds the loaded
 * assembly whose GuidAttribute matches and gets a ResourceManager for the base name from a shared
 * cache. The response then turns the named resource into a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;

namespace Velroren.Production.Common.PackMan.Internals
{
	class ResourceRequestFactory : IWebRequestCreate
	{
		public WebRequest Create(Uri uri)
		{
			return new ResourceWebRequest(uri);
		}

		public static readonly string Prefix = "packman.resource:";
		private static bool _isRegistered = false;

		/// <summary>
		/// The flag limits registration to once per process, and WebRequest.Create rejects these
		/// URIs until this has run.
		/// </summary>
		public static void RegisterPrefix()
		{
			if (!_isRegistered)
			{
				WebRequest.RegisterPrefix(Prefix, new ResourceRequestFactory());
				_isRegistered = true;
			}
		}
	}

	class ResourceWebRequest : WebRequest
	{
		Uri _requestUri;
		string _baseName;
		string _resourceName;
		Assembly _resourceAssembly;
		ResourceManager _resourceManager;

		public ResourceWebRequest(Uri uri)
		{
			this._requestUri = uri;

			// Guid.Parse throws FormatException when the host is not a GUID, so a malformed URI
			// fails when the request is created.
			this.AssemblyGuid = Guid.Parse(this._requestUri.Host);

			var absolutePath = this._requestUri.AbsolutePath;
			// The HTTP path starts as /<baseName>/<resourceName>
			int lastSlashIndex = absolutePath.LastIndexOf('/');
			// The baseName starts at index 1, to skip the leading slash.
			this._baseName = (lastSlashIndex > 0) ? absolutePath.Substring(1, (lastSlashIndex - 1)) : String.Empty;
			this._resourceName = absolutePath.Substring(lastSlashIndex + 1);
		}

		public override Uri RequestUri
		{
			get
			{
				return this._requestUri;
			}
		}

		public override WebResponse GetResponse()
		{
			return new ResourceWebResponse(this);
		}

		public Guid AssemblyGuid { get; private set; }
		public Assembly ResourceAssembly
		{
			get
			{
				// The scan runs only on first access and its result is cached. If no loaded
				// assembly's GuidAttribute matches, a WebException with NameResolutionFailure is
				// thrown.
				if (this._resourceAssembly == null)
				{
					var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
					foreach (var loadedAssembly in loadedAssemblies)
					{
						try
						{
							var assemblyGuid = AssemblyHandler.GetAssemblyGuid(loadedAssembly);
							if (assemblyGuid == this.AssemblyGuid)
							{
								this._resourceAssembly = loadedAssembly;
								break;
							}
						}
						catch(Exception)
						{
							// I guess the assembly doesn't have a GUID attribute...
						}
					}

					if (this._resourceAssembly == null)
					{
						throw new WebException(
							String.Format("There is no loaded assembly with the Guid \"{0}\"", this.AssemblyGuid),
							WebExceptionStatus.NameResolutionFailure
							);
					}
				}

				return this._resourceAssembly;
			}
		}

		public ResourceManager ResourceManager
		{
			get
			{
				if (this._resourceManager == null)
				{
					this._resourceManager = this.GetResourceManager();
				}
				return this._resourceManager;
			}
		}

		public string BaseName
		{
			get
			{
				return this._baseName;
			}
		}

		public string ResourceName
		{
			get
			{
				return this._resourceName;
			}
		}

		static Dictionary<string, ResourceManager> _resourceManagerCache = _resourceManagerCache = new Dictionary<string, ResourceManager>();

		private ResourceManager GetResourceManager()
		{
			ResourceManager result;
			// The key combines the assembly GUID and the base name. The lock lets concurrent
			// requests share one ResourceManager per pair, and if ResourceAssembly throws, nothing
			// is cached.
			var key = String.Format("{0}/{1}", this.AssemblyGuid, this.BaseName);
			lock(_resourceManagerCache)
			{
				if (!_resourceManagerCache.TryGetValue(key, out result))
				{
					result = new ResourceManager(this.BaseName, this.ResourceAssembly);
					_resourceManagerCache.Add(key, result);
				}
			}
			return result;
		}
	}

	class ResourceWebResponse : WebResponse
	{
		ResourceWebRequest _request;
		Stream _contentStream;

		public ResourceWebResponse(ResourceWebRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			this._request = request;
		}

		public override void Close()
		{
			// Clearing the field makes a second Close do nothing.
			if (this._contentStream != null)
			{
				this._contentStream.Close();
				this._contentStream = null;
			}
		}

		public override long ContentLength
		{
			get
			{
				// -1 reports the length as unknown.
				return -1;
			}
		}

		public override Uri ResponseUri
		{
			get
			{
				return this._request.RequestUri;
			}
		}

		public override Stream GetResponseStream()
		{
			// A Stream resource is returned as it is. A Bitmap is re-encoded in its original
			// format into memory, disposed, and rewound to position 0 so the caller reads from the
			// start. Any other resource type, or a missing resource, raises WebException.
			var resource = this._request.ResourceManager.GetObject(this._request.ResourceName);
			this._contentStream = resource as Stream;

			if (this._contentStream == null)
			{
				var bitmap = resource as System.Drawing.Bitmap;
				if (bitmap != null)
				{
					this._contentStream = new MemoryStream();
					bitmap.Save(this._contentStream, bitmap.RawFormat);
					bitmap.Dispose();
					this._contentStream.Position = 0;
				}
			}

			if (this._contentStream == null)
            {
				throw new WebException("Could not find the requested resource in a usable format.");
            }

			return this._contentStream;
		}
	}
}
