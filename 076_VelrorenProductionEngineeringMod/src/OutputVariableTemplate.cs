/*
 * A serializable, bindable template that holds a name, a built-in flag and an observable
 * collection of output variables, and raises a property-change notification when any of them is
 * set. Clone makes a deep copy by writing the object through a DataContractSerializer into a
 * memory stream and reading it back.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    public class OutputVariableTemplate : BindableObject, ICloneable
    {
        bool isBuiltInTemplate;
        string name;
        ObservableCollection<OutputVariable> outputVariables;

        public OutputVariableTemplate()
        {
            // Starting with an empty collection means a new template never exposes a null
            // OutputVariables unless a caller assigns one.
            OutputVariables = new ObservableCollection<OutputVariable>();
        }

        [DataMember]
        public virtual string Name
        {
            get { return name; }
            set
            {
                // Assigning an equal value raises no notification.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public bool IsBuiltInTemplate
        {
            get { return isBuiltInTemplate; }
            set
            {
                if (isBuiltInTemplate != value)
                {
                    isBuiltInTemplate = value;
                    OnPropertyChanged("IsBuiltInTemplate");
                }
            }
        }

        [DataMember]
        public ObservableCollection<OutputVariable> OutputVariables
        {
            get { return outputVariables; }
            set
            {
                // Unlike the other setters, this one has no equality check, so assigning the same
                // collection instance still raises a notification.
                outputVariables = value;
                OnPropertyChanged("OutputVariables");
            }
        }

        /// <summary>
        /// Create a copy of this OutputVariableTemplate.
        /// </summary>
        public object Clone()
        {
            // Building the serializer for the runtime type lets a derived template round-trip as
            // its own type rather than as this base class.
            var dataContractSerializer = new DataContractSerializer(this.GetType());
            var stream = new MemoryStream();
            using (stream)
            {
                dataContractSerializer.WriteObject(stream, this);
                // The stream must be rewound after writing, or ReadObject would start at the end
                // and find nothing to read.
                stream.Position = 0;
                return dataContractSerializer.ReadObject(stream);
            }
        }
    }
}
