/*
 * Describes one operation on a domain object: its HTTP method, its description, its return and
 * input types, and an optional service URI. Id is computed on each read from Method and
 * ParentName.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
    public class SupportedOperationMetadata
    {
        public enum OperationType
        {
            GET,
            POST,
            PATCH,
            DELETE
        }

        /// <summary>
        /// The HTTP methods as the web API (088) names them in its operations' descriptions.
        /// </summary>
        public const string Get = "GET", Post = "POST", Delete = "DELETE";

        public SupportedOperationMetadata(string parentName, string description, OperationType method, string returnType, string webServiceUri = "")
        {
            this.ParentName = parentName;
            this.Description = description;
            this.Method = method;
            this.ReturnType = returnType;
            this.WebServiceUri = webServiceUri;
        }

        public string Description
        {
            get;
            set;
        }

        public string ReturnType
        {
            get;
            set;
        }

        public string InputType
        {
            get;
            set;
        }

        public OperationType Method
        {
            get;
            set;
        }

        public string ParentName
        {
            get;
            set;
        }

        public string Id
        {
            get
            {
                // The method and the parent name are both lowercased. For example, GET on "Pump"
                // gives "stingray:get_pump". ParentName must not be null, or ToLower throws.
                return "stingray:" + this.Method.ToString().ToLower() + "_" + ParentName.ToLower();
            }
        }

        public string WebServiceUri
        {
            get;
            set;
        }
    }
}
