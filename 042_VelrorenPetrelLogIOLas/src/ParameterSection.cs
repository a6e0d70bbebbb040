using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Represent base class for any LAS file parameter section.
    /// </summary>
    public abstract class ParameterSectionBase : Section
    {
        #region Privates

        /// <summary>
        /// Keys are parameter names in invariant upper case, so lookups ignore case. One key can
        /// hold several parameters when a name is added more than once.
        /// </summary>
        private readonly Multimap<string, Parameter> m_Parameters;
        private LasFile m_LasFile;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of LAS file parameter section with the supplied section name Ex: ~Parameter.
        /// </summary>
        /// <param name="name">Name to be used while creating the section.</param>
        public ParameterSectionBase(string name)
            : base(name)
        {
            m_Parameters = new Multimap<string, Parameter>();
        }

        #endregion

        #region Public APIs

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit and type will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Value                               = NULL
        /// Values                              = NULL
        /// DataFormat                          = UserDefined.
        /// Description                         = string.Empty
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="type">Type of the value that will be associated for the <see cref="Parameter"/>.</param>
        /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type)
        {
            // The concrete type depends on the owning file: a version 2.0 file gets a plain
            // Parameter, and every other file type gets a Parameter30 that can hold associations.
            // The parameter is only created here, not added to the section.
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type);
            }
            else
            {
                parameter = new Parameter30(name, unit, type);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit and value will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Values                              = NULL
        /// DataFormat                          = UserDefined
        /// Description                         = string.Empty
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="value">Value for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type of the value that will be associated for the <see cref="Parameter"/>.</param>
        /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type, object value)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, value);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, value);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit and Values will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Value                               = NULL
        /// DataFormat                          = UserDefined
        /// Description                         = string.Empty
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="values">Values for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type of the value that will be associated for the <see cref="Parameter"/>.</param>
        /// /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type, IList values)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, values);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, values);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit, value, and LasDataFormat will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Values                              = NULL
        /// Description                         = string.Empty
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="value">Value for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type will determine the type of Value for the <see cref="Parameter"/>.</param>
        /// <param name="format"><see cref="LasDataFormat"/> to be used for each parameter.</param>
        /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type, object value, LasDataFormat format)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, value, format);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, value, format);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit, values, and LasDataFormat will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Value                               = NULL
        /// Description                         = string.Empty
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="values">Values for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type will determine the type of Value for the <see cref="Parameter"/>.</param>
        /// <param name="format"><see cref="LasDataFormat"/> to be used for each parameter.</param>
        /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type, IList values, LasDataFormat format)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, values, format);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, values, format);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit, values, and LasDataFormat, and description will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Value                               = NULL
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="value">Value for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type will determine the type of Value for the <see cref="Parameter"/>.</param>
        /// <param name="format"><see cref="LasDataFormat"/> to be used for each parameter.</param>
        /// <param name="description">Description for <see cref="Parameter"/>.</param>
        /// <returns>Creates and returns new instance of <see cref="Parameter"/>.</returns>
        public Parameter CreateParameter(string name, string unit, Type type, object value, LasDataFormat format, string description)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, value, format, description);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, value, format, description);
            }
            return parameter;
        }

        /// <summary>
        /// Creates an instance of <see cref="Parameter"/>,
        /// name, unit, values, and LasDataFormat, and description will have the suplied valeus values.
        /// remaining properties will have the default values as stated below..
        /// Value                               = NULL
        /// count                               = 0
        /// Update                              = true
        /// AssociatedChannels                  = null
        /// AssociatedParametes                 = null
        /// GetAssociatedArrayChannelIndexes    = null
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/>.</param>
        /// <param name="unit">Unit of the <see cref="Parameter"/></param>
        /// <param name="values">Values for the <see cref="Parameter"/>.</param>
        /// <param name="type">Type will determine the type of Value for the <see cref="Parameter"/>.</param>
        /// <param name="format"><see cref="LasDataFormat"/> to be used for each parameter.</param>
        /// <param name="description">Description for <see cref="Parameter"/>.</param>
        /// <returns></returns>
        public Parameter CreateParameter(string name, string unit, Type type, IList values, LasDataFormat format, string description)
        {
            Parameter parameter = null;
            if (IsLasFile20())
            {
                parameter = new Parameter(name, unit, type, values, format, description);
            }
            else
            {
                parameter = new Parameter30(name, unit, type, values, format, description);
            }
            return parameter;
        }

        /// <summary>
        /// The file is looked up once and cached. While no LasFile service is available, each call
        /// looks again and returns false, so factory methods build Parameter30 until a LasFile20 is
        /// found.
        /// </summary>
        internal bool IsLasFile20()
        {
            if (m_LasFile == null)
            {
                m_LasFile = (this.ServiceProvider.GetService(typeof(LasFile)) as LasFile);
            }
            if (m_LasFile is LasFile20)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Represents all the <see cref="Parameter"/> names available in the section.
        /// </summary>
        public IEnumerable<Parameter> AllParameters
        {
            get
            {
                // Builds a fresh list on each call, so callers can cast the result to
                // IList<Parameter>, and changes to the section afterward do not show in a list
                // already returned.
                List<Parameter> allParams = new List<Parameter>();

                foreach (string key in m_Parameters.Keys)
                {
                    IEnumerator<Parameter> currentParametersEnumerator = m_Parameters[key].GetEnumerator();
                    while (currentParametersEnumerator.MoveNext())
                    {
                        allParams.Add(currentParametersEnumerator.Current);
                    }
                }

                return allParams;
            }
        }
        #endregion

        #region Public API

        /// <summary>
        /// Adds the supplied <see cref="Parameter"/> to the section.
        /// </summary>
        /// <param name="parameter"><see cref="Parameter"/> to be added to the section.</param>
        /// <exception cref="ArgumentNullException">Thrown when the supplied curve is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the supplied curve instance name is reserved according to the revision or if the supplied parameter instance is already added in the similar section.</exception>
        public virtual void AddParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            if (parameter.Name.Equals("VERS", StringComparison.OrdinalIgnoreCase) ||
                parameter.Name.Equals("WRAP", StringComparison.OrdinalIgnoreCase) ||
                parameter.Name.Equals("STRT", StringComparison.OrdinalIgnoreCase) ||
                parameter.Name.Equals("STOP", StringComparison.OrdinalIgnoreCase) ||
                parameter.Name.Equals("STEP", StringComparison.OrdinalIgnoreCase) ||
                parameter.Name.Equals("DLM", StringComparison.OrdinalIgnoreCase))
            {
                // For the fixed header names, both Value and Values must be set; either one being
                // null is rejected.
                if (parameter.Value == null || parameter.Values == null)
                {
                    throw new ArgumentNullException(SR.ValueNullException);
                }
            }

            // Indexed entries 2..IndexerCount are given this section as parent; the parameter
            // itself, entry 1, is set on the next line. A count of 0 or 1 skips the loop.
            for (int index = (int)parameter.IndexerCount; index > 1; index--)
            {
                parameter[index].ParentSection = this;
            }
            parameter.ParentSection = this;

            // Every indexed entry is stored under the parent parameter's single key, not under
            // keys of their own.
            m_Parameters.Add(parameter.Name.ToUpper(CultureInfo.InvariantCulture), parameter);
        }

        /// <summary>
        /// Removes all the <see cref="Parameter"/> instances added with the supplied parameter name.
        /// </summary>
        /// <param name="name">Name of the <see cref="Parameter"/> to be removed from the collection.</param>
        /// <returns>Returns true when removed from the collection, else retuns false.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the supplied parameter instance name is null.</exception>
        public virtual bool RemoveParameterByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            // Removes every parameter stored under the name, including duplicates and indexed
            // entries.
            if (m_Parameters.Remove(name.ToUpper(CultureInfo.InvariantCulture)) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the supplied <see cref="Parameter"/> from the collection.
        /// Do not use this API to remove <see cref="Parameter"/>s with Duplicate entries(ie. With same name but different value).
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>Returns true when removed from the collection, else retuns false.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the supplied parameter is null.</exception>
        public virtual bool RemoveParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
            string key = parameter.Name;
            // Indexed parameters cannot be removed one by one here, since the other entries share
            // the key. They have to be removed by name.
            if (parameter.IndexerCount >= 1)
            {
                throw new InvalidOperationException(SR.RemoveIndexedParameterRemoveException);
            }
            return m_Parameters.Remove(key.ToUpper(CultureInfo.InvariantCulture), parameter);
        }

        internal bool IsParameterExist(string name)
        {
            if (m_Parameters.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
            {
                return true;
            }
            return false;
        }

        internal bool IsParameterExist(Parameter parameter)
        {
            // For an indexed parameter, both the top-level entries and each entry's indexed
            // sub-parameters are searched.
            if (parameter.IndexerCount > 0)
            {
                foreach (Parameter param in AllParameters)
                {
                    if (param.IndexerCount > 0)
                    {
                        if (param.Parameters.Contains(parameter))
                        {
                            return true;
                        }
                    }

                    if (param.Equals(parameter))
                    {
                        return true;
                    }
                }

            }
            else if (AllParameters.Contains(parameter))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when current parameter value changes based on the indexer index.
        /// </summary>
        /// <param name="oldKey">Old Value.</param>
        /// <param name="newKey">New Value.</param>
        internal void UpdateMultiMapDictionary(string oldKey, string newKey, Parameter currentInstance)
        {
            IEnumerator<Parameter> currentParametersEnumerator = null;
            // HasParameters is true only when more than one parameter shares oldKey. In that case
            // only the matching instance moves, and the others keep the old key.
            if (HasParameters(oldKey))//duplicate parameter.
            {
                currentParametersEnumerator = m_Parameters[oldKey.ToUpper(CultureInfo.InvariantCulture)].GetEnumerator();
                while (currentParametersEnumerator.MoveNext())
                {
                    if (currentParametersEnumerator.Current.Equals(currentInstance))
                    {
                        // The entry is removed under the instance's current Name, not under
                        // oldKey. The two keys agree only while Name still holds the old value
                        // when this is called.
                        m_Parameters.Remove(currentInstance.Name.ToUpper(CultureInfo.InvariantCulture), currentInstance);
                        m_Parameters.Add(newKey.ToUpper(CultureInfo.InvariantCulture), currentInstance);
                        // Stops at once, because the key's collection has just been changed and
                        // the enumerator must not be moved again.
                        break;
                    }
                }
            }
            else
            {
                // Only one parameter had this key, so removing the whole key moves just that one.
                m_Parameters.Remove(oldKey.ToUpper(CultureInfo.InvariantCulture));
                m_Parameters.Add(newKey.ToUpper(CultureInfo.InvariantCulture), currentInstance);
            }
        }

        /// <summary>
        /// Checks the <see cref="IMultiMap"/> collection for duplicate entries.
        /// </summary>
        /// <param name="name">Name of the parameter to be checked for duplicate entries.</param>
        /// <returns>Returns true if the supplied parameter is duplicate entry already added before, else retuns false.</returns>
        public virtual bool HasParameters(string name)
        {
            if (!m_Parameters.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
            {
                return false;
            }
            // Returns true only for two or more entries. A single parameter gives false even
            // though it exists.
            if (m_Parameters[name.ToUpper(CultureInfo.InvariantCulture)].Count<Parameter>() > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the first occurrence of the <see cref="Parameter"/> with the specified name.
        /// </summary>
        /// <param name="name">Name of the parameter to get.</param>
        /// <returns>Returns parameter based on name.</returns>
        public virtual Parameter GetParameterByName(String name)
        {
            if (!m_Parameters.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
            {
                return null;
            }

            IEnumerator<Parameter> currentParametersEnumerator = m_Parameters[name.ToUpper(CultureInfo.InvariantCulture)].GetEnumerator();
            if (currentParametersEnumerator.MoveNext())
            {
                // Gives the first entry in whatever order the multimap keeps; with duplicates,
                // this is not guaranteed to be a specific one.
                return currentParametersEnumerator.Current;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="Parameter"/>s with the specified name.
        /// </summary>
        /// <param name="name">Name of the parameter to get.</param>
        /// <returns>Returns associated parameters.
        /// Use HasParameters API to check for duplicate entries.</returns>
        public virtual IEnumerable<Parameter> GetParametersByName(string name)
        {
            if (!m_Parameters.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
            {
                // Returns null rather than an empty sequence when the name is missing, so callers
                // must check before enumerating.
                return null;
            }

            return m_Parameters[name.ToUpper(CultureInfo.InvariantCulture)];
        }

        #endregion
    }

    /// <summary>
    /// Represents LAS 2.0 file Curve section.
    /// </summary>
    public class ParameterSection : ParameterSectionBase
    {
        #region Privates

        private LasFile m_LasFile;
        private LasWriterConfiguration m_LasWriterCofiguration;

        #endregion

        #region Constructor

        internal ParameterSection(string sectionName) : base(sectionName)
        {
        }

        #endregion

        #region Properties

        internal Section Parent { get; set; }

        #endregion

        #region Public APIs

        /// <summary>
        /// Called when the curve section is asked for data.
        /// </summary>
        /// <returns>Returns the curve related meta data to be written into LAS file.</returns>
        public override string ToString()
        {
            // Looked up again on every call, so the result follows the current service provider.
            // Missing file or configuration gives an empty string instead of an error.
            m_LasFile = (this.ServiceProvider.GetService(typeof(LasFile)) as LasFile);
            if (m_LasFile != null)
            {
                m_LasWriterCofiguration = (this.m_LasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration);
            }

            if (m_LasFile == null || m_LasWriterCofiguration == null)
            {
                return string.Empty;
            }
            if (AllParameters.Count<Parameter>() > 0)
            {
                string sectionString = "~";
                if (Parent is LasDataSet)
                {
                    LasDataSet lasdataset = Parent as LasDataSet;
                    if(lasdataset.IndexerCount > 0){
                        // Indexed data sets get "[n]" after the section name; an index of 0 or
                        // below is written as "[1]".
                        if (lasdataset.CurrentIndex > 0)
                        {
                            sectionString += LasWriterHelper.ConvertFirtsLetterToUpperCase(lasdataset.ParameterSection.Name) + "[" + lasdataset.CurrentIndex + "]";
                        }
                        else
                        {
                            sectionString += LasWriterHelper.ConvertFirtsLetterToUpperCase(lasdataset.ParameterSection.Name) + "[1]";
                        }
                    }
                    else
                    {
                       sectionString += LasWriterHelper.ConvertFirtsLetterToUpperCase(lasdataset.ParameterSection.Name);
                    }
                }
                    
                else
                 sectionString += SR.PARAMETER;
                // The as-cast works because AllParameters always returns a List<Parameter>. If
                // that property changes its return type, this passes null.
                return SectionHelper.FormatParameterMetaData(this.AllParameters as IList<Parameter>, sectionString, this.Comments,this.ServiceProvider);
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds the supplied <see cref="Parameter"/> to the section.
        /// </summary>
        /// <param name="parameter"><see cref="Parameter"/> to be added to the section.</param>
        /// <exception cref="ArgumentNullException">Thrown when the supplied curve is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the supplied curve instance name is reserved according to the revision or if the supplied parameter instance is already added in the similar section.</exception>
        public override void AddParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            XPathNavigator navigator = LasWriterHelper.GetReservedKeywordNavigator();
            // A name reserved for this section's name is rejected outright, before the duplicate
            // checks below.
            if (LasWriterHelper.IsReservedKeyWord(navigator, this.Name, parameter.Name))
            {
                throw new ArgumentException(SR.ReservedKeyWordException);
            }

            // A repeated name is rejected if it is reserved in any section (null section). Other
            // names may appear more than once.
            if (IsParameterExist(parameter.Name))
            {
                if (LasWriterHelper.IsReservedKeyWord(navigator, null, parameter.Name))
                {
                    throw new ArgumentException(SR.DuplicateEntries);
                }
            }

            // A repeated name is also rejected when the new parameter carries more than one
            // indexed entry.
            if (IsParameterExist(parameter.Name))
            {
                if (parameter.IndexerCount > 1)
                {
                    throw new ArgumentException(SR.DuplicateEntries);
                }
            }
            
            base.AddParameter(parameter);
        }
        #endregion
    }

    /// <summary>
    /// Represents LAS file version section.
    /// @V: Section.
    /// </summary>
    public class VersionSection : ParameterSectionBase
    {
        #region Privates

        private LasFile m_LasFile;
        private LasWriterConfiguration m_LasWriterCofiguration;
        #endregion

        #region Constructor

        internal VersionSection(string name, string version)
            : base(name)
        {
            if (!LasWriterHelper.IsValidVersion(version))
            {
                throw new ArgumentException(SR.InvalidVersion);
            }

            // A version 3.0 file adds DLM and uses Parameter30. Any other valid version gets only
            // VERS and WRAP.
            if (version.Equals(SR.Version3point0))
            {
                // Calls the base AddParameter directly, so these fixed entries skip the
                // reserved-keyword checks in the override, which would otherwise reject them.
                base.AddParameter(new Parameter30("VERS", string.Empty, typeof(string), version));
                base.AddParameter(new Parameter30("WRAP", string.Empty, typeof(bool), false));
                base.AddParameter(new Parameter30("DLM", string.Empty, typeof(LasDelimiter), LasDelimiter.Space));
            }
            else
            {
                base.AddParameter(new Parameter("VERS", string.Empty, typeof(String), version));
                base.AddParameter(new Parameter("WRAP", string.Empty, typeof(bool), false));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets <see cref="Parameter"/> for LAS file revison version.
        /// </summary>
        public Parameter Version
        {
            get
            {
                return GetParameterByName("VERS");
            }
        }

        /// <summary>
        /// Gets <see cref="Parameter"/> for LAS file revison wrap.
        /// </summary>
        public Parameter Wrap
        {
            get
            {
                return GetParameterByName("WRAP");
            }
        }

        /// <summary>
        /// Gets <see cref="Parameter"/> for LAS delimiter section wrap.
        /// </summary>
        public Parameter Delimiter
        {
            get
            {
                return GetParameterByName("DLM");
            }
        }
        #endregion

        #region Public API

        /// <summary>
        /// Adds parameter to the current curve.
        /// </summary>
        /// <param name="parameter">Parameter to be added.</param>
        /// <exception cref="ArgumentNullException">Thrown when <see cref="Parameter"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown when <see cref="Parameter"/> is Reserved.</exception>
        /// <exception cref="ArgumentException">Thrown when <see cref="Parameter"/> doesn't match with the pre defined list of parameters to the Version Section(i.e. VERS, WRAP & DLM).</exception>
        /// <exception cref="ArgumentException">Thrown when <see cref="Parameter"/> is already added.</exception>
        /// <exception cref="ArgumentException">Thrown when <see cref="Parameter"/> is null.</exception>
        public override void AddParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            XPathNavigator navigator = LasWriterHelper.GetReservedKeywordNavigator();
            // The version section allows no duplicate names at all, unlike parameter sections.
            if (IsParameterExist(parameter.Name))
            {
                throw new ArgumentException(SR.DuplicateEntries);
            }

            Parameter30 param30 = parameter as Parameter30;
            if (param30 != null)
            {
                // The version section cannot hold linked parameters. Parameter30 itself refuses
                // new links only once its parent is set, so links made before adding are caught
                // here.
                if (param30.GetParameterAssociations().Count<Parameter>() > 0 || param30.GetChannelAssociations().Count<IChannel>() > 0)
                {
                    throw new InvalidOperationException(SR.CannotAddParameterWithAssociationToVersionSection);
                }
            }

            if (LasWriterHelper.IsReservedKeyWord(navigator, SR.VersionSection, parameter.Name))
            {
                throw new ArgumentException(SR.ReservedKeyWordException);
            }

            if (LasWriterHelper.IsPreDefinedKeyWord(navigator, parameter.Name))
            {
                throw new ArgumentException(SR.ReservedKeyWordException);
            }

            if (LasWriterHelper.IsReservedKeyWord(navigator, null, parameter.Name))
            {
                if (parameter.IndexerCount > 1)
                {
                    throw new ArgumentException(SR.CannotAddIndexedParameter);
                }
            }

            base.AddParameter(parameter);
        }

        /// <summary>
        /// Removes the supplied parameter from the Version Secion.
        /// </summary>
        /// <param name="parameter">to be removed from the Version Section.</param>
        /// <returns>True/False.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the <see cref="Parameter"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the <see cref="Parameter"/> is one of the pre defined parameters of the Version Section(i.e. VERS, WRAP & DLM).</exception>
        public override bool RemoveParameter(Parameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }

            XPathNavigator navigator = LasWriterHelper.GetReservedKeywordNavigator();
            // The predefined version entries cannot be removed; they must always exist for
            // Version, Wrap and Delimiter to be non-null.
            if (LasWriterHelper.IsPreDefinedKeyWord(navigator, parameter.Name))
            {
                throw new ArgumentException(SR.RemovePreDefinedParameterException);
            }

            return base.RemoveParameter(parameter);
        }

        /// <summary>
        /// Removes parameter based on name.
        /// </summary>
        /// <param name="name">name of the parameter.</param>
        /// <returns>True/False.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the <see cref="Parameter"/> name is null.</exception>
        public override bool RemoveParameterByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(SR.ArgumentNull);
            }
            
            XPathNavigator navigator = LasWriterHelper.GetReservedKeywordNavigator();
            // Checked before any lookup, so a predefined name is refused even if it is absent from
            // this section.
            if (LasWriterHelper.IsPreDefinedKeyWord(navigator, name))
            {
                throw new ArgumentException(SR.RemovePreDefinedParameterException);
            }
            
            return base.RemoveParameterByName(name);
        }

        /// <summary>
        /// Called when the curve section is asked for data.
        /// </summary>
        /// <returns>Returns the curve related meta data to be written into LAS file.</returns>
        public override string ToString()
        {
            m_LasFile = (this.ServiceProvider.GetService(typeof(LasFile)) as LasFile);
            if (m_LasFile != null)
            {
                m_LasWriterCofiguration = (this.m_LasFile.ServiceProvider.GetService(typeof(LasWriterConfiguration)) as LasWriterConfiguration);
            }

            if (m_LasFile == null || m_LasWriterCofiguration == null)
            {
                return string.Empty;
            }

            if (AllParameters.Count<Parameter>() > 0)
            {
                string sectionString = "~" + SR.VERSION;
                return SectionHelper.FormatParameterMetaData(this.AllParameters as IList<Parameter>, sectionString, this.Comments,this.ServiceProvider);
            }

            return string.Empty;
        }

        #endregion Public API
    }
}
