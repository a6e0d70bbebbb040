namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// The library's strings: the tokens of the LAS 1.2, 2.0 and 3.0 syntax (section letters and
    /// names, required mnemonics, delimiters, format codes) and the texts of its messages.
    /// </summary>
    internal static class SR
    {
        /// <summary>
        /// The checks of ValidationHelper.IdenticalIndexedNameChecks.
        /// </summary>
        internal enum CheckModes
        {
            MultipleSectionExistence = 1,
            SectionIndexing = 2,
            SectionIndexValue = 3,
            SectionTitleMatch = 4,
            SectionTitleValse = 5
        }

        #region LAS syntax

        // Punctuation of header and data lines.
        internal const string Tilde = "~";
        internal const string HASH = "#";
        internal const string Dot = ".";
        internal const char DotChar = '.';
        internal const string Colon = ":";
        internal const string SemiColon = ";";
        internal const string OpenBrace = "{";
        internal const string ClosedBrace = "}";
        internal const string OpenBracket = "[";
        internal const string ClosedBracket = "]";
        internal const string VerticalBar = "|";
        internal const string ForwardSlash = "/";
        internal const string HYPHEN = "-";
        internal const string UnderScore = "_";
        internal const string SPACE = " ";
        internal const string TAB = "\t";
        internal const string COMMA = ",";
        internal const string Comma = ",";

        // Values of the ~Version DLM item (LAS 3.0) and of WRAP.
        internal const string SpaceDelimiter = "SPACE";
        internal const string TabDelimiter = "TAB";
        internal const string CommaDelimiter = "COMMA";
        internal const string YES = "YES";
        internal const string NO = "NO";

        // Section titles: the first letter is significant in LAS 1.2 and 2.0, the full name in 3.0.
        internal const string V = "V";
        internal const string W = "W";
        internal const string C = "C";
        internal const string P = "P";
        internal const string A = "A";
        internal const string VERSION = "VERSION";
        internal const string WELL = "WELL";
        internal const string CURVE = "CURVE";
        internal const string PARAMETER = "PARAMETER";
        internal const string DEFINITION = "DEFINITION";
        internal const string OTHER = "OTHER";
        internal const string ASCII = "ASCII";
        internal const string Log = "LOG";
        internal const string LOG_DATA = "LOG_DATA";
        internal const string _DATA = "_DATA";
        internal const string _DEFINITION = "_DEFINITION";
        internal const string _PARAMETER = "_PARAMETER";
        internal const string LogDataSet = "log";

        // Names of the sections of the object model; the reserved keyword document has one
        // element of the same name for each.
        internal const string VersionSection = "Version";
        internal const string WellSection = "Well";
        internal const string ParameterSection = "Parameter";
        internal const string CurveSection = "Curve";
        internal const string OthersSection = "Other";
        internal const string SectionTitles = "SectionTitles";
        internal const string LasDataSets = "LasDataSets";
        internal const string Core_Parameter = "Core_Parameter";
        internal const string Core_Definition = "Core_Definition";
        internal const string Drilling_Definition = "Drilling_Definition";
        internal const string Inclinometery_Parameter = "Inclinometry_Parameter";
        internal const string Inclinometery_Definition = "Inclinometry_Definition";
        internal const string Tops_Definition = "Tops_Definition";
        internal const string Test_Definition = "Test_Definition";

        // Mnemonics of the ~Version and ~Well sections.
        internal const string VERS = "VERS";
        internal const string WRAP = "WRAP";
        internal const string DLM = "DLM";
        internal const string CREA = "CREA";
        internal const string STRT = "STRT";
        internal const string STOP = "STOP";
        internal const string STEP = "STEP";
        internal const string NULL = "NULL";
        internal const string COMP = "COMP";
        internal const string FLD = "FLD";
        internal const string LOC = "LOC";
        internal const string SRVC = "SRVC";
        internal const string DATE = "DATE";
        internal const string CTRY = "CTRY";
        internal const string PROV = "PROV";
        internal const string UWI = "UWI";
        internal const string LIC = "LIC";
        internal const string STAT = "STAT";
        internal const string CNTY = "CNTY";
        internal const string API = "API";
        internal const string LATI = "LATI";
        internal const string LONG = "LONG";
        internal const string GDAT = "GDAT";
        internal const string MnemonicX = "X";
        internal const string MnemonicY = "Y";
        internal const string HZCS = "HZCS";
        internal const string CA = "CA";
        internal const string US = "US";

        internal const string Version2point0 = "2.0";
        internal const string Version3point0 = "3.0";
        internal const string LasFileExtension = ".LAS";

        // Format codes of LAS 3.0 ({F10.3}, {E}, {I}, {S}, {AF}, date and degree formats).
        internal const string F = "F";
        internal const string E = "E";
        internal const string I = "I";
        internal const string S = "S";
        internal const string AF = "AF";
        internal const string AI = "AI";
        internal const string AS = "AS";
        internal const string Double = "F";
        internal const string D = "D";
        internal const string M = "M";
        internal const string Y = "Y";
        internal const string CapsD = "D";
        internal const string CapsDD = "DD";
        internal const string CapsYY = "YY";
        internal const string CapsYYYY = "YYYY";
        internal const string CapsSS = "SS";
        internal const string CapsH = "HH";
        internal const string ColonCapsMM = ":MM";
        internal const string SmallD = "d";
        internal const string SmallDD = "dd";
        internal const string SmallYY = "yy";
        internal const string SmallYYYY = "yyyy";
        internal const string Smallss = "ss";
        internal const string Smallhh = "hh";
        internal const string ColonSmallMM = ":mm";
        internal const string DEGREE = "D°";
        internal const string CMIN = "M'";
        internal const string CAMBLE = "S\"";
        internal const string HorizonDateFormat = "dd/MM/yyyy HH:mm:ss";

        // Markers the library adds itself.
        internal const string SecondaryIndex = "_SecondaryIndex";
        internal const string ChannelDifferentiator = "@@CHANNEL@@";
        internal const string ReservedKeywordXml = "Velroren.Petrel.Log.IO.Las.ReservedKeywords.xml";

        #endregion

        #region Messages

        internal const string ActionIsNull = "The validation action is null.";
        internal const string AddReferenceDefinitionException1 = "A definition section can be referenced only after its editing is closed.";
        internal const string AddReferenceDefinitionException2 = "A section that references another definition cannot itself be referenced.";
        internal const string ArgumentNull = "The argument is null or empty.";
        internal const string ArrayChannelFormatsInconsistent = "The elements of the array channel {0} have different formats.";
        internal const string ArrayChannelNotSequential = "The array channel element {0} does not follow the previous element.";
        internal const string ArrayChannelUnitsNotSame = "The elements of the array channel {0} have different units.";
        internal const string ArrayChannelsIndexNotPresent = "The elements of the array channel {0} have no index.";
        internal const string ArrayChannelsNotGrouped = "The elements of the array channel {0} are not listed together.";
        internal const string ArrayDimensionToCopyvalues = "The target array must have {0} dimension(s).";
        internal const string ArrayLengthInSecondDimension = "The second dimension of the target array must hold at least {0} elements.";
        internal const string ArraySpecifiedIsNull = "The array is null.";
        internal const string ArrayTypesMismatch = "The element type of the target array does not match the channel's values.";
        internal const string AsciiBeforeCurve = "The ~ASCII section comes before the ~CURVE section.";
        internal const string AsciiNotLastSection = "The ~{0} section is not the last section of the file.";
        internal const string AssociatedChannelNotExists = "an associated channel is not in the file.";
        internal const string AssociatedParameterNotExists = "an associated parameter is not in the file.";
        internal const string AssociationsPresent = "The section title {0} carries associations where none are allowed.";
        internal const string BufferSizeLimit = "Buffer size needs to be greater than zero.";
        internal const string CannotAddAssociations = "Parameters of the version and well sections cannot have associations.";
        internal const string CannotAddIndexedParameter = "This parameter cannot be indexed.";
        internal const string CannotAddLasDataSet = "A LAS 2.0 file cannot hold data sets.";
        internal const string CannotAddParameterWithAssociationToVersionSection = "A parameter with associations cannot be added to the version section.";
        internal const string ChannelCountNotMatches = "The data line holds {0} values but {1} channels are defined.";
        internal const string ChannelDataCountMismatchExceptionMessage = "Some data lines of the section {0} do not hold one value for each channel.";
        internal const string ChannelNotCreated = "The channel definition line could not be read.";
        internal const string ChannelPropertiesIsNull = "The channel collections are null.";
        internal const string ChannelSectionNonEditableException = "The channel section is not open for editing.";
        internal const string ChannelsNotIndexedSequentially = "The elements of the array channel {0} are not numbered in sequence.";
        internal const string CircularAssociationNotAllowed = "The association would be circular.";
        internal const string ConfigurationIsNull = "The configuration is null.";
        internal const string DataChannelNullException = " has no data channel.";
        internal const string DataNotInCorrectFormat = "The value {0} does not match the data type {1}.";
        internal const string DataSectionsNotInSets = "A data section is not named with the definition section it belongs to.";
        internal const string DirectoryNotFound = "The folder does not exist";
        internal const string DuplicateEntries = "A parameter of this name is already in the section.";
        internal const string DuplicateMnemonic = "The mnemonic {0} appears more than once in the {1} section.";
        internal const string DuplicateMnemonicMessage = "Duplicate mnemonic";
        internal const string DuplicateSection = "The section {0} appears more than once.";
        internal const string EncounteredUnreadableData = "The line could not be read.";
        internal const string FileAccessError = "The file cannot be opened.";
        internal const string FileAlreadyExist = "The file already exists.";
        internal const string FileContentError = "The file content could not be read.";
        internal const string FileExtensionIsNotLas = "The file extension is not .las.";
        internal const string FileLineTerminationError = "A line of the file does not end with a carriage return and line feed.";
        internal const string FileNotFound = "The file does not exist";
        internal const string FilePathAccessException = "There is no permission to write to this location.";
        internal const string FileSizeZero = "The file is empty.";
        internal const string FirstIndexException = "The first index value does not equal the STRT value.";
        internal const string FixedSizeCollectionException = "The values are held in a collection of fixed size.";
        internal const string FractionalDigitException = "The number of fractional digits must be greater than zero.";
        internal const string HasCircularAssociation = "The mnemonic {0} has a circular association.";
        internal const string IllegalAssociations = "The line has an association that is not allowed.";
        internal const string IllegalDescription = "The description holds characters that are not allowed.";
        internal const string IllegalMnemonic = "The mnemonic holds characters that are not allowed.";
        internal const string IllegalSectionName = "The section title {0} is not allowed.";
        internal const string IllegalUnit = "The unit holds characters that are not allowed.";
        internal const string IllegalValue = "The value holds characters that are not allowed.";
        internal const string IncorrectDelimiter = "The data line does not use the delimiter given by DLM.";
        internal const string IncorrectFormat = "The format of the line is not correct.";
        internal const string IncorrectHeaderFormat = "The section title {0} is not written correctly.";
        internal const string IncorrectIndexCounter = "The index of the section {0} is not correct.";
        internal const string IncorrectSectionOrder = "The sections {0}, {1} and {2} are not in that order.";
        internal const string IndexChannelDataNullException = "The index channel has no values.";
        internal const string IndexChannelNullException = " has no index channel.";
        internal const string IndexOutOfRangeException = "The index is out of range.";
        internal const string IntegralDigitException = "The number of integral digits must be greater than zero.";
        internal const string InvalidActionId = "The validation action id is not known.";
        internal const string InvalidArrayChannelAssociationRemovalOperation = "An array channel's association is removed by giving the element index.";
        internal const string InvalidAssociationOperationForArrayChannel = "An array channel is associated by giving the element index.";
        internal const string InvalidAsssociationOperation = "A parameter cannot be associated with itself.";
        internal const string InvalidChannelData = "The data line holds no values.";
        internal const string InvalidDataFormat = "The data format is not valid:";
        internal const string InvalidDataType = "The data type is not supported.";
        internal const string InvalidDescription = "The description holds characters that are not allowed.";
        internal const string InvalidDirectory = "The folder does not exist.";
        internal const string InvalidExtension = "The file extension must be .las.";
        internal const string InvalidIndexChannelType = "The type of the index channel is not supported.";
        internal const string InvalidIrregularIndexWellStep = "An irregular index needs a STEP of 0.";
        internal const string InvalidOperationOnIndexedParameter = "The parameter has no indexed copies.";
        internal const string InvalidParameterName = "The name holds characters that are not allowed.";
        internal const string InvalidReferenceDefinition = "The curve section cannot be referenced.";
        internal const string InvalidSectionName = "The section name is not valid.";
        internal const string InvalidStepValue = "The STEP value {0} is not valid.";
        internal const string InvalidUnit = "The unit holds characters that are not allowed.";
        internal const string InvalidValue = "The value of {0} in the {1} section is not valid.";
        internal const string InvalidVersion = "The version must be 2.0 or 3.0.";
        internal const string InvalidWrapvalueException = "A LAS 3.0 file cannot be wrapped.";
        internal const string ItemAlreadyExistException = "An item with this name already exists.";
        internal const string LasFileInfoIsNull = "The file information has not been loaded.";
        internal const string LasFileMetaDataLoaded = "The metadata of the file is already loaded.";
        internal const string LasFileMetaDataNotLoaded = "The metadata of the file is not loaded.";
        internal const string LastIndexException = "The last index value does not equal the STOP value.";
        internal const string LoadError = "Error while loading the section ";
        internal const string MissingMnemonic = "The mnemonic {0} is missing from the {1} section.";
        internal const string MissingMnemonics = "The mnemonics {0} are missing from the {1} section.";
        internal const string MissingSectionName = "The section title {0} has no name.";
        internal const string MissingSections = "The section {0} is missing.";
        internal const string MissingTilde = "A section title does not start with ~.";
        internal const string MnemonicsNotFirst = "The mnemonic {0} is not first in the {1} section.";
        internal const string MnemonicsNotInOrder = "The mnemonic {0} is not in its place in the {1} section.";
        internal const string MoreThanOneValueException = "This parameter takes a single value.";
        internal const string NoAsciiOrLogDataSection = "The file has no ~ASCII or log data section.";
        internal const string NoAssociationMnemonic = "The associated mnemonic {0} is not defined.";
        internal const string NoAssociationsPresent = "The section {0} has no association with a definition section.";
        internal const string NoChannelSections = "The file has no channel section.";
        internal const string NoDataSectionPresent = "The section {0} has no data section.";
        internal const string NoDefinitionSection = "The section {0} has no definition section.";
        internal const string NoParameter = "The section {0} has no parameter section.";
        internal const string NoSufficientDecimalsFormat = "The index of type {0} is not written with enough decimals for the STEP {1} in the section {2}.";
        internal const string NoVerticleBar = "The section title {0} has no vertical bar before its definition section.";
        internal const string NotLasFile = "The file is not a LAS file.";
        internal const string NotLegalAssociationFormating = "The association is not written correctly.";
        internal const string NotLegalDescription = "The description {0} holds characters that are not allowed.";
        internal const string NotLegalMnemonic = "The mnemonic {0} holds characters that are not allowed.";
        internal const string NotLegalParameter = "The parameter line is not written correctly.";
        internal const string NotLegalUnit = "The unit {0} holds characters that are not allowed.";
        internal const string NotLegalValue = "The value {0} holds characters that are not allowed.";
        internal const string NotValidSectionName = "The section name {0} is not valid.";
        internal const string NullReferenceValueChangeException = "The NULL value cannot be changed.";
        internal const string NullType = "The type is null.";
        internal const string OperationOnReferencedSection = "A section that references a definition cannot be edited.";
        internal const string ParameterInDataSection = "A parameter line stands in a data section.";
        internal const string ParameterNotCreated = "The parameter line could not be read.";
        internal const string ParameterPropertiesIsNull = "The parameter collection is null.";
        internal const string ParameterValueMissing = "The parameter {0} has no value.";
        internal const string PredefinedNameChangeException = "A predefined parameter cannot be renamed.";
        internal const string ReferenceSectionNotFoundException = "the referenced definition section is not in the file.";
        internal const string RegsiterTypeMismatch = "The absent value is not of the registered type.";
        internal const string RemoveIndexedLasDataSetException = "A data set with indexed copies is removed by giving its index.";
        internal const string RemoveIndexedParameterRemoveException = "An indexed parameter is removed by name.";
        internal const string RemovePreDefinedParameterException = "A predefined parameter cannot be removed.";
        internal const string ReservedKeyWordException = "The name is a reserved keyword.";
        internal const string SSSNonNumeric = "The value of {0} is not a number.";
        internal const string SSSUnitsDontMatch = "The units of STRT ({0}), STOP ({1}), STEP ({2}) and the index ({3}) differ.";
        internal const string SectionName = "Section name";
        internal const string SetBufferSizeError = "The buffer size cannot be changed after the file is loaded.";
        internal const string StartParameterNotAvailable = "The STRT parameter is missing.";
        internal const string StartValueDoesNotMatch = "The STRT value {0} does not equal the first index value {1}.";
        internal const string StepException = "The STEP value does not equal the index spacing.";
        internal const string StepParameterNotAvailable = "The STEP parameter is missing.";
        internal const string StepPrecisionException = "The STEP value has more decimals than the index values.";
        internal const string StepRoundingErrors = "The STEP value {0} differs from the index spacing {1} in the section {2}.";
        internal const string StepValueDoesNotMatch = "The STEP value {0} does not equal the index spacing {1}.";
        internal const string StopParameterNotAvailable = "The STOP parameter is missing.";
        internal const string StopValueDoesNotMatch = "The STOP value {0} does not equal the last index value {1}.";
        internal const string TabUsedInLine = "The line holds a tab.";
        internal const string TypeMismatch = "The value does not match the data type.";
        internal const string UnrecognizedDateFormat = "The date {0} is not in a known format.";
        internal const string UnrecognizedStepValue = "The STEP value {0} is not in a known format.";
        internal const string ValidationFailed = "The file did not pass validation.";
        internal const string ValueNotPresent = "The mnemonic {0} of the {1} section has no value.";
        internal const string ValueNullException = "This parameter needs a value.";
        internal const string VersDataInvalid = "The VERS value must be 1.2, 2.0 or 3.0.";
        internal const string VersDataNotPresent = "The VERS line has no value.";
        internal const string VersInvalidData = "The VERS value is not valid.";
        internal const string VersionIsNotFirstSection = "The ~VERSION section is not the first section of the file.";
        internal const string VersionNotFirst = "The ~VERSION section is not the first section.";
        internal const string VersionPropertiesIsNull = "The version parameter collection is null.";
        internal const string VersionSectionDoesntHaveVERS = "The ~VERSION section has no VERS line.";
        internal const string VersionSectionNotPresent = "The file has no ~VERSION section.";
        internal const string VersionValueChangeException = "The VERS value cannot be changed.";
        internal const string WellNotSecond = "The ~WELL section is not the second section.";
        internal const string WellPropertiesIsNull = "The well parameter collection is null.";
        internal const string WrapNCountExceeded250 = "An unwrapped data line is longer than 250 characters.";
        internal const string WrapYCountExceeded80 = "A wrapped data line is longer than 80 characters.";
        internal const string indexParameter = "index";

        #endregion
    }
}
