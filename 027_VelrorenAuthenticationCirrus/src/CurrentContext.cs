using Newtonsoft.Json;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class representing the context of the current user.
    /// </summary>
    public class CurrentContext
    {
        /// <summary>
        ///     Gets or sets the current billing account context for the user.
        /// </summary>
        [JsonProperty("account")]
        public Account Account { get; set; }

        /// <summary>
        ///     Gets or sets the current contract context for the user.
        /// </summary>
        [JsonProperty("contract")]
        public Contract Contract { get; set; }

        /// <summary>
        ///     Gets or sets the current data partition context for the user.
        /// </summary>
        [JsonProperty("dataPartition")]
        public DataPartition DataPartition { get; set; }

        /// <summary>
        ///     Gets or sets the current department context for the user.
        /// </summary>
        [JsonProperty("department")]
        public Department Department { get; set; }
    }

    /// <summary>
    ///     Represents the billing account context of the current user.
    /// </summary>
    public class Account
    {
        /// <summary>
        ///     Gets or sets the billing account ID.
        /// </summary>
        [JsonProperty("billingAccountId")]
        public string BillingAccountId { get; set; }

        /// <summary>
        ///     Gets or sets the name of the billing account.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    ///     Represents the contract context of the current user.
    /// </summary>
    public class Contract
    {
        /// <summary>
        ///     Gets or sets the contract ID.
        /// </summary>
        [JsonProperty("contractId")]
        public string ContractId { get; set; }

        /// <summary>
        ///     Gets or sets the name of the contract.
        /// </summary>
        [JsonProperty("contractName")]
        public string Name { get; set; }
    }

    /// <summary>
    ///     Represents the data partition context of the current user.
    /// </summary>
    public class DataPartition
    {
        /// <summary>
        ///     Gets or sets the data partition ID of the data partition that is currently selected/in context.
        /// </summary>
        [JsonProperty("dataPartitionId")]
        public string DataPartitionId { get; set; }

        /// <summary>
        ///     Gets or sets the name of the data partition.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the VELROREN partition ID of the data partition.
        /// </summary>
        [JsonProperty("velrorenPartitionId")]
        public string VelrorenPartitionId { get; set; }

        /// <summary>
        ///     Gets or sets the endpoint ID of the data partition.
        /// </summary>
        [JsonProperty("endpointId")]
        public string EndpointId { get; set; }

        /// <summary>
        ///     Gets or sets the endpoint name of the data partition.
        /// </summary>
        [JsonProperty("endpointName")]
        public string EndpointName { get; set; }

        /// <summary>
        ///     Gets or sets the instance of the data partition.
        /// </summary>
        [JsonProperty("instance")]
        public string Instance { get; set; }
    }

    /// <summary>
    ///     Represents the department context of the current user.
    /// </summary>
    public class Department
    {
        /// <summary>
        ///     Gets or sets the department ID of the current department.
        /// </summary>
        [JsonProperty("departmentId")]
        public string DepartmentId { get; set; }

        /// <summary>
        ///     Gets or sets the name of the current department.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
