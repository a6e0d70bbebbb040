using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class to represent a generated issue based on validation checking
    /// </summary>
    public partial class ValidationIssue
    {
        /// <summary>
        /// This group represents/contains no errors.
        /// </summary>
        public static readonly IEnumerable<ValidationIssue> None = Enumerable.Empty<ValidationIssue>();

        private readonly IValidation _propertyOwner;
        private readonly IValidation _rootItem;
        private readonly ValidationRule _rule;
        private readonly string _path;
        private string _message;
        private readonly ValidationMessageType _messageType;
        private readonly string _property;
        private ValidationIssueLevel _level;
        private object _redirectTo;
        private object _extraInfo;
        private bool _taskSpecific;

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationIssue"/>.
        /// </summary>
        /// <param name="path"> Path on the current model </param>
        /// <param name="rootItem">The root item for which error is generated</param>
        /// <param name="property">Name of the property from which error is generated</param>
        /// <param name="propertyOwner">This contains the item containing the property which fires this issue. It could be
        /// a property on the item itself, or an item within its (indirect) values.</param>
        /// <param name="rule">Validation rule for the property.</param>
        /// <param name="messageType"> Type of the message</param>
        /// <param name="message"> Message</param>
        public ValidationIssue(string path, IValidation rootItem, string property
                                    , IValidation propertyOwner, ValidationRule rule
                                    , ValidationMessageType messageType, string message = null)
        {
            _path = path;
            _rootItem = rootItem;
            _property = property;
            _propertyOwner = propertyOwner;
            _messageType = messageType;
            _rule = rule;
            _level = ValidationIssueLevel.ValidationError;
            _message = message;
            _redirectTo = null;
            _taskSpecific = false; // not task specific by default.
        }

        /// <summary>
        /// Sets the severity level of the issue.
        /// </summary>
        /// <param name="level">Necessary level of the validation issue validator: error / warning / message.</param>
        public void setValidationIssueLevel(ValidationIssueLevel level)
        {
            _level = level;
        }

        /// <summary>
        /// Tests if this issue applies globally and if it is related to supplied item.
        /// </summary>
        /// <param name="item">Item to check. null friendly.</param>
        /// <returns>true if is a global error and related to supplied item.</returns>
        public bool IsGlobalAndAffected(IValidation item)
        {
            return !this.TaskSpecific && IsAffected(item);
        }

        /// <summary>
        /// Checks if an item is affected by issue
        /// </summary>
        /// <param name="item">item to check</param>
        /// <returns> true if affected false if not affected</returns>
        public bool IsAffected(IValidation item) => item != null && (item.Equals(RootItem) || item.Equals(PropertyOwner) || item.Equals(RedirectTo));

        /// <summary>
        /// Recipient of validation issue
        /// </summary>
        public IValidation PropertyOwner => _propertyOwner;

        /// <summary>
        /// Root item
        /// </summary>
        public IValidation RootItem => _rootItem;

        /// <summary>
        /// Shows the validation rule
        /// </summary>
        public ValidationRule Rule => _rule;

        /// <summary>
        /// Path on maintree
        /// </summary>
        public string Path => _path;

        /// <summary>
        /// Error Message
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Message type
        /// </summary>
        public ValidationMessageType MessageType => _messageType;

        /// <summary>
        /// Property name
        /// </summary>
        public string Property => _property;

        /// <summary>
        /// Gets the severity level of the issue.
        /// </summary>
        public ValidationIssueLevel Level
        {
            get { return _level; }
            private set { _level = value; }
        }

        /// <summary>
        /// The possibly alternate object that the user should be redirected to.
        /// </summary>
        /// <remarks>
        /// This property is loosely typed. If this property is null, the <see cref="PropertyOwner"/> or
        /// <see cref="RootItem"/> should be used instead.
        /// </remarks>
        public object RedirectTo
        {
            get { return _redirectTo; }
            set { _redirectTo = value; }
        }

        /// <summary>
        /// Extra Info for validation issue
        /// </summary>
        public object ExtraInfo
        {
            get { return _extraInfo; }
            set { _extraInfo = value; }
        }

        /// <summary>
        /// If true, this issue is context specific, and should only be shown to the current context.
        /// If false (the default), the issue should be shown regardless of context.
        /// </summary>
        public bool TaskSpecific
        {
            get { return _taskSpecific; }
            set { _taskSpecific = value; }
        }

        /// <summary>
        /// Returns an instance of <see cref="ValidationIssueKey" /> referencing this issue.
        /// </summary>
        /// <param name="validator">The validator.</param>
        /// <returns>The key of this issue.</returns>
        public ValidationIssueKey GetKey(IGroupValidator validator)
        {
            return new ValidationIssueKey(this.RootItem, this.PropertyOwner, this.Property, validator);
        }
    }
}
