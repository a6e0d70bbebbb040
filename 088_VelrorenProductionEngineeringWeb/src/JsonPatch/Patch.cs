/*
 * Turns a JSON Patch request body into a Patch holding one PatchEntry per element of a top-level
 * JSON array. PatchFactory parses the body through CreateJArrayFromPatchBody, then converts each
 * element with PatchEntryFactory. Either failure sets the status code on the server response
 * bundle, logs an error and throws HttpResponseException, so no partial Patch is ever returned.
 * The Patch on which PatchFactory is called is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
    public class Patch : IPatch, IPatchFactory
    {
        /// <summary>
        /// 422 is cast from its integer value to HttpStatusCode.
        /// </summary>
        private const HttpStatusCode UnprocessableEntity = (HttpStatusCode)422;

        #region IPatch

        public IEnumerable<PatchEntry> Entries { get; set; }
        

        #endregion



        #region Constructors

        public Patch()
        {
            Entries = new List<PatchEntry>();
        }


        #endregion


        #region IPatchFactory

        public IPatch PatchFactory(string patchRequestBody, IStatus status, IServerResponseBundle serverResponseBundle)
        {
            JArray jPayload = CreateJArrayFromPatchBody(patchRequestBody,status,serverResponseBundle);
            if (jPayload == null) return null;

            IList<PatchEntry> entriesExtracted = new List<PatchEntry>();

            // The first element that PatchEntryFactory rejects ends the loop by throwing, so later
            // elements are not examined.
            foreach (var jEntry in jPayload.Children())
            {
                var entry = PatchEntry.PatchEntryFactory(jEntry,status, false, false);
                if (entry != null)
                {
                    entriesExtracted.Add(entry);
                    
                }else 
                {
                    // The code is stored on the bundle as well as carried by the exception thrown
                    // next.
                    serverResponseBundle.StatusCode = UnprocessableEntity;
                    status.SignalError(Velroren.Production.Engineering.WebApi.Properties.StringResources.PatchEntryNotValid+jEntry);
                    throw new HttpResponseException(UnprocessableEntity);
                }
            }
            



            return new Patch() {Entries = entriesExtracted};
        }



        internal JArray CreateJArrayFromPatchBody(string patchRequestBody, IStatus status, IServerResponseBundle serverResponseBundle)
        {
            try
            {
                // JArray.Parse throws both for malformed JSON and for valid JSON whose top-level
                // token is not an array, such as an object body; both cases become 400 Bad
                // Request.
                JArray jPayload = JArray.Parse(patchRequestBody);
                return jPayload;
            }
            catch (Exception e)
            {
                status.SignalError(StringResources.ExceptionStr+e.Message);
                serverResponseBundle.StatusCode = HttpStatusCode.BadRequest;
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }
        }

        #endregion
    }
}
