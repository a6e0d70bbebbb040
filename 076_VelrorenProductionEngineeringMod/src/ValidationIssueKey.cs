using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Contains information necessary to detect and match validation issues. 
    /// This information is used as a key so issues are not duplicated in the validation output.
    /// </summary>
    public class ValidationIssueKey
    {
        #region CurrentValidator

        private static IGroupValidator _currentValidator;

        /// <summary>
        /// Current group validator used in ValidationIssueKey
        /// </summary>
        public static IGroupValidator CurrentValidator
        {
            get { return _currentValidator; }
            set { _currentValidator = value; }
        }

        #endregion

        #region IssueKeyType

        private IssueKeyTypes _issueKeyType;

        /// <summary>
        /// Supported <see cref="ValidationIssueKey"/> types.
        /// </summary>
        public enum IssueKeyTypes
        {
            /// <summary>
            /// Default issue key type
            /// </summary>
            None,

            /// <summary>
            /// Issue key of a TPA validation
            /// </summary>
            TpaValidation,

            /// <summary>Named by a caller of another version: information that only TPA validation gives.</summary>
            InformationForTPAOnly
        }

        /// <summary>
        /// Gets or sets the type of the issue key.
        /// </summary>
        /// <value>
        /// The type of the issue key.
        /// </value>
        public IssueKeyTypes IssueKeyType
        {
            get { return _issueKeyType; }
            set { _issueKeyType = value; }
        }
        #endregion        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationIssueKey"/> class.
        /// </summary>
        /// <param name="rootItem">The root item.</param>
        /// <param name="propertyOwner">The property owner.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <remarks>The current validator will be automatically assigned from <see cref="CurrentValidator"/> to the new instance.</remarks>
        public ValidationIssueKey(IValidation rootItem, IValidation propertyOwner, string propertyName)
            : this(rootItem, propertyOwner, propertyName, CurrentValidator)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationIssueKey"/> class.
        /// </summary>
        /// <param name="issue">The issue.</param>
        public ValidationIssueKey(ValidationIssue issue)
            : this(issue.RootItem, issue.PropertyOwner, issue.Property)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationIssueKey"/> class.
        /// </summary>
        /// <param name="rootItem">The root item.</param>
        /// <param name="propertyOwner">The property owner.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="validator">The validator.</param>
        public ValidationIssueKey(IValidation rootItem, IValidation propertyOwner, string propertyName, IGroupValidator validator)
        {
            RootItem = rootItem;
            PropertyOwner = propertyOwner;
            Property = propertyName;
            Validator = validator;
        }

        /// <summary>
        /// Gets the root item.
        /// </summary>
        /// <value>
        /// The root item.
        /// </value>
        public IValidation RootItem { get; }

        /// <summary>
        /// Gets the property owner.
        /// </summary>
        /// <value>
        /// The property owner.
        /// </value>
        public IValidation PropertyOwner { get; }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string Property { get; }

        /// <summary>
        /// Gets the validator.
        /// </summary>
        public IGroupValidator Validator { get; }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var oth = obj as ValidationIssueKey;

            return obj != null && oth != null && Equals(RootItem, oth.RootItem) && Equals(PropertyOwner, oth.PropertyOwner) && Equals(Property, oth.Property);
        }

        /// <summary>
        /// Returns a hash code for this object instance.
        /// </summary>
        /// <returns>
        /// A hash code for this object instance, suitable for the use in hash tables and similar data structures.
        /// </returns>
        public override int GetHashCode()
        {
            return RootItem.GetHashCode() ^ PropertyOwner.GetHashCode() ^ Property.GetHashCode();
        }
    }
}
