/*
 * Represents one message produced by a simulation: its sequence number, message type, time stamp
 * and text. Each value is stored under a key whose name matches a property declared in the static
 * MetaData. MetaData is built on first read and cached, and it advertises a GET on the
 * SimulationMessage URI with an id query string. It declares the message type as a string holding
 * names from OperationMessage.MessageType. SimulationResultsResource reads this metadata as the
 * item type of its SimulationMessages list.
 */
#region

using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Provides the return messages for simulation operations
    /// </summary>
    public class SimulationMessageResource : ResourceBase
    {
        #region Static Fields

        /// <summary>
        /// Null until the first MetaData read; that read fills it and later reads return it
        /// unchanged.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        #endregion

        #region Constants

        /// <summary>
        /// Return Message.
        /// </summary>
        private const string ClassName = "SimulationMessage";

        private const string MessageType = "MessageType";

        private const string Time = "Time";

        private const string Message = "Message";

        private const string SequenceNumber = "SequenceNumber";

        /// <summary>
        /// Passed to GetUri after the class name; the {id} part stays a literal placeholder in this
        /// text.
        /// </summary>
        private const string QueryString = "id={id}";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationMessageResource"/> class.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number of the return message</param>
        /// <param name="type">tye type</param>
        /// <param name="time">when it came</param>
        /// <param name="msg">the message</param>
        public SimulationMessageResource(int sequenceNumber, string type, string time, string msg)
        {
            // No conversion happens here. The type should already be a name from
            // OperationMessage.MessageType, as MetaData declares, and time is whatever text the
            // caller supplies.
            this.Add(SequenceNumber, sequenceNumber);
            this.Add(MessageType, type);
            this.Add(Time, time);
            this.Add(Message, msg);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Meta data for the <see cref="SimulationMessageResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The only operation is a GET, and it sets no input type.
                var operations = new[] 
                                     {
                                         new SupportedOperationMetadata(
                                             ClassName,
                                             "ReturnMessage operations",
                                             SupportedOperationMetadata.OperationType.GET,
                                             DomainObjectMetadata.BuildClassName(ClassName),
                                             GetUri(ClassName, QueryString))
                                     };
                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(SimulationMessageResource).FullName, 
                    operations) { Description = "Return Message Resource" };

                // SequenceNumber is the only integer property, matching the int parameter the
                // constructor adds under this key.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = SequenceNumber,
                        ParentName = ClassName,
                        Type = DomainObjectPropertyType.integer,
                        Description = "Sequence number."
                    });

                // IsEnum together with EnumType marks this string as taking the names of
                // OperationMessage.MessageType. EnumType holds the enum's full type name, so
                // renaming or moving that enum changes this metadata.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = MessageType, 
                            IsEnum = true,
                            EnumType = typeof(OperationMessage.MessageType).FullName,
                            ParentName = ClassName,
                            Type = DomainObjectPropertyType.@string,
                            Description = "Type of the return message."
                        });
                // Time is declared as a plain string, not as a date type, which matches the string
                // the constructor accepts.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Time, 
                            ParentName = ClassName, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "DateTime stamp of the return message."
                        });
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Message, 
                            ParentName = ClassName, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "Return message."
                        });
                return _metaData;
            }
        }
        #endregion
    }
}
