/*
 * Wraps Newtonsoft.Json tokens behind IJsonMapFacade so resource classes can read keys, walk
 * arrays, convert values and turn JSON-LD into RDF triples. JsonFacade.Parse builds a JsonMapImpl
 * from response text. Each Get or Enumerate call wraps child tokens of that same token tree in new
 * JsonMapImpl instances, so a whole reply can be read without re-parsing.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Json
{
	/// <summary>
	/// Provides  json abstraction
	/// </summary>
	internal static class JsonFacade
	{
		/// <summary>
		/// Parses the string based input
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static IJsonMapFacade Parse(string input)
		{
			return new JsonMapImpl(input);
		}
	}

	/// <summary>
	/// Implements json map
	/// </summary>
	public class JsonMapImpl : IJsonMapFacade
	{
		readonly JToken jsonToken;

		public JsonMapImpl(string input)
		{
			// The result is kept only if DeserializeObject yields a JToken. Otherwise jsonToken
			// stays null, which TokenExists tolerates.
			jsonToken = JsonConvert.DeserializeObject(input) as JToken;
		}

		public JsonMapImpl(JToken token)
		{
			Preconditions.ArgumentNotNull(token, nameof(token));
			jsonToken = token;
		}

		public T Get<T>(string key)
		{
			// Reads a direct child by key. A missing key yields default(T), for example 0 for int
			// or null for string.
			var tk = jsonToken[key];
			if (tk == null) return default;
			return tk.ToObject<T>();
		}

		public IJsonMapFacade Get(string key)
		{
			var tk = jsonToken[key];
			var tkm = new JsonMapImpl(tk);
			return tkm;
		}

		public IEnumerable<IJsonMapFacade> Enumerate()
		{
			return jsonToken.Select((token) => new JsonMapImpl(token));
		}

		public T ToObject<T>()
		{
			return jsonToken.ToObject<T>();
		}

        public IRdfTriples Normalize(string jsonLdBase)
        {
            var options = new JsonLD.Core.JsonLdOptions(jsonLdBase);
            // Normalization resolves relative IRIs against jsonLdBase. A result that is not an
            // RDFDataset is returned as RdfTriples.NullObject.
            var data = JsonLD.Core.JsonLdProcessor.Normalize(jsonToken, options);
            var dataset = data as JsonLD.Core.RDFDataset;
            if (dataset is null)
                return RdfTriples.NullObject;

            // Quads from every graph name are flattened into one sequence before being wrapped as
            // RdfTriples.
            var quads = dataset.GraphNames().SelectMany(gn => dataset.GetQuads(gn));
            var triples = new RdfTriples(quads);
            return triples;
        }

		public override string ToString()
		{
			return jsonToken.ToString();
		}

		public bool TokenExists(string token)
		{
			// SelectToken takes a JSON path, whereas Get uses the key indexer. A dotted name such
			// as "a.b" therefore tests a nested member here.
			return jsonToken?.SelectToken(token) != null;
		}
	}
}
