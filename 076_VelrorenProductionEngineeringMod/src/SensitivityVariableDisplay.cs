using System;
using System.ComponentModel;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Wrapper around the value with additional information like based object name to be displayed in ComboBox.
    /// </summary>
    public class SensitivityVariableDisplay
    {
        private SensitivityVariable m_sensitivityVariable;

        private string m_displayName;

        private string m_variableResourceKey;

        private NamedItem m_baseObject;

        private string m_unitMeasurementName;

        private SensitivityVariableType m_variableType;

        private ModelItem m_propertyOwner;

        private string m_propertyName;

        private readonly bool m_noBaseObject;

        private readonly string m_basedObjectName;

        /// <summary>
        /// The sensitivity variable
        /// </summary>
        public SensitivityVariable SensitivityVariable
        {
            get { return m_sensitivityVariable; }
            set { m_sensitivityVariable = value; }
        }

        /// <summary>
        /// The name of the engine keyword, for example TUBING_INSIDE_DIAMETER
        /// </summary>
        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// Reousrce key of the variable.
        /// </summary>
        public string VariableResourceKey
        {
            get { return m_variableResourceKey; }
            set { m_variableResourceKey = value; }
        }

        /// <summary>
        /// The based object within the pipesim design the sensitivity variable belongs to
        /// </summary>
        public NamedItem BaseObject
        {
            get { return m_baseObject; }
            set { m_baseObject = value; }
        }


        /// <summary>
        /// The name of the unit of measurement
        /// </summary>
        public string UnitMeasurementName
        {
            get { return m_unitMeasurementName; }
            set { m_unitMeasurementName = value; }
        }

        /// <summary>
        /// Type of the variable.
        /// </summary>
        public SensitivityVariableType VariableType
        {
            get { return m_variableType; }
            set { m_variableType = value; }
        }

        /// <summary>
        /// Owner of the property which will be perturbed. 
        /// </summary>
        public ModelItem PropertyOwner
        {
            get { return m_propertyOwner; }
            set { m_propertyOwner = value; }
        }

        /// <summary>
        /// Name of the property which will need to be perturbed.
        /// </summary>
        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        /// <summary>
        /// Whether there is no named owner of this variable.
        /// </summary>
        public bool NoBaseObject
        {
            get
            {
                return m_noBaseObject;
            }
        }

        /// <summary>
        /// Name of the owner of this sensitivity variable. This property is <c>null</c> when NoBaseObject is <c>false</c>.
        /// </summary>
        public string BasedObjectName
        {
            get
            {
                return m_basedObjectName;
            }
        }

        /// <summary>
        /// Returns the object name of the sensitivity variable with according to <see cref="NoBaseObject">NoBaseObject</see> property.
        /// </summary>
        /// <returns>The object name in the network.</returns>
        public string GetBasedObjectName()
        {
            if (!NoBaseObject)
            {
                return BaseObject.Name;
            }
            else
            {
                return BasedObjectName;
            }
        }

        /// <summary>
        /// Creates an empty instance.
        /// </summary>
        public SensitivityVariableDisplay() { }

        /// <summary>
        /// Instantiates the class with initial values.
        /// </summary>
        /// <param name="sensitivityVariable"></param>
        /// <param name="displayName"></param>
        public SensitivityVariableDisplay(SensitivityVariable sensitivityVariable, string displayName)
        {
            this.SensitivityVariable = sensitivityVariable;
            this.PropertyName = sensitivityVariable.PropertyName;
            this.DisplayName = displayName;
            this.UnitMeasurementName = sensitivityVariable.UnitMeasurementName;
        }

        /// <summary>
        /// Instantiates the class with initial values.
        /// </summary>
        /// <param name="sensitivityVariable"></param>
        /// <param name="displayName"></param>
        /// <param name="baseObjectName"></param>
        public SensitivityVariableDisplay(SensitivityVariable sensitivityVariable, string displayName, string baseObjectName)
        {
            this.SensitivityVariable = sensitivityVariable;
            this.PropertyName = sensitivityVariable.PropertyName;
            this.DisplayName = displayName;
            this.UnitMeasurementName = sensitivityVariable.UnitMeasurementName;
            m_noBaseObject = true;
            m_basedObjectName = baseObjectName;
        }

        /// <summary>
        /// Creates user-readable representation of class instance.
        /// </summary>
        /// <returns>A string to display.</returns>
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(VariableResourceKey))
            {
                string localastedValue = CoreResourceStrings.ResourceManager.GetString(VariableResourceKey);
                if (!string.IsNullOrWhiteSpace(localastedValue))
                {
                    return localastedValue;
                }
            }

            if (DisplayName != null)
            {
                return DisplayName;
            }

            return string.Empty;
        }
    };
}
