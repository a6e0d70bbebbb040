/*
 * Turns message keys into localized text for errors, warnings, performance-counter names and a few
 * fixed labels. The nested Keys class holds one string constant per resource entry and two
 * GetString overloads. Both overloads look the key up through ResourceStrings.ResourceManager
 * using one static culture field. The outer class wraps keys in static accessors. Keys whose text
 * needs values become methods that pack their parameters into an object array for the formatting
 * overload. Fixed texts become read-only properties that use the plain overload. Nothing is
 * cached, so every call does a fresh lookup with the culture set at that moment.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using global::System;
    using global::System.Text;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// Class that exposes all resources in strongly typed manner
    /// </summary>
    #region Class ResourceHelper
    internal class ResourceHelper
    {
        #region Inner Classes
        /// <summary>
        /// Holds the key names and the lookup logic. It is sealed and has only a private
        /// constructor, so it is never instantiated and is used purely through its static members.
        /// </summary>
        internal sealed class Keys
        {
            #region Public Constants 

            // NOTE: C# const is blindly copied into case statements so its a quick way to keep case statements consistent
            public const string Error_AmbiguousImplementationModules = "Error_AmbiguousImplementationModules";
            public const string Error_NoDomainObjectHostingService = "Error_NoDomainObjectHostingService";
            public const string Error_NoFacadeModule = "Error_NoFacadeModule";
            public const string Error_NoImplementationModule = "Error_NoImplementationModule";
            public const string Error_NoPuffinDataAccessModule = "Error_NoPuffinDataAccessModule";
            /// <summary>
            /// Each key in this block pairs with an accessor of the same name in the outer class
            /// unless noted otherwise, so adding an entry normally means adding both a constant
            /// here and an accessor below.
            /// </summary>
            public const string Exception_AbstractQueryProcessor = "Exception_AbstractQueryProcessor";
            public const string Exception_DataAccessException = "Exception_DataAccessException";
            public const string Exception_DuplicateIdentifiable = "Exception_DuplicateIdentifiable";
            public const string Exception_DuplicateInsert = "Exception_DuplicateInsert";
            public const string Exception_FailedToCreateDataObject = "Exception_FailedToCreateDataObject";
            public const string Exception_FailedToSetColumn = "Exception_FailedToSetColumn";
            public const string Exception_IncorrectBridgeInterfaceImplementation = "Exception_IncorrectBridgeInterfaceImplementation";
            public const string Exception_InvalidBinaryOperator = "Exception_InvalidBinaryOperator";
            /// <summary>
            /// The three operator keys (binary, nullary, unary) are distinct entries even though
            /// their accessors take the same single operator string.
            /// </summary>
            public const string Exception_InvalidNullaryOperator = "Exception_InvalidNullaryOperator";
            public const string Exception_InvalidQueryConstraints = "Exception_InvalidQueryConstraints";
            public const string Exception_InvalidSingleton = "Exception_InvalidSingleton";
            public const string Exception_InvalidUnaryOperator = "Exception_InvalidUnaryOperator";
            public const string Exception_InvalidVersionNumber = "Exception_InvalidVersionNumber";
            public const string Exception_MandatoryAttribute = "Exception_MandatoryAttribute";
            public const string Exception_MissingOrAmbiguousRelationship = "Exception_MissingOrAmbiguousRelationship";
            public const string Exception_MissingSimpleTable = "Exception_MissingSimpleTable";
            public const string Exception_ModuleLoadFailed = "Exception_ModuleLoadFailed";
            public const string Exception_NoImplAccessor = "Exception_NoImplAccessor";
            public const string Exception_NotEnum = "Exception_NotEnum";
            public const string Exception_NullColumnName = "Exception_NullColumnName";
            /// <summary>
            /// Read by two accessors: SimpleException_NullDataObject returns it unformatted and
            /// Exception_NullDataObject fills it with one value.
            /// </summary>
            public const string Exception_NullDataObject = "Exception_NullDataObject";
            public const string Exception_NullQueryStatement = "Exception_NullQueryStatement";
            public const string Exception_QueryFailure = "Exception_QueryFailure";
            public const string Exception_UnexpectedRootModelType = "Exception_UnexpectedRootModelType";
            public const string Exception_UnexpectedStructuredQueryResult = "Exception_UnexpectedStructuredQueryResult";
            public const string Exception_WrongCardinality = "Exception_WrongCardinality";
            public const string Exception_WrongType = "Exception_WrongType";
            /// <summary>
            /// A separate entry from Exception_WrongType. The two-argument Exception_WrongType
            /// accessor reads this key, while the three-argument one reads the key above.
            /// </summary>
            public const string Exception_WrongType2 = "Exception_WrongType2";

            /// <summary>
            /// Second group of keys; the same rule holds, with every string equal to its
            /// identifier.
            /// </summary>
            public const string ArgumentInconsistent = "ArgumentInconsistent";
            public const string CannotChangeTransactionIsolationLevel = "CannotChangeTransactionIsolationLevel";
            public const string CannotInitPrimaryKey = "CannotInitPrimaryKey";
            /// <summary>
            /// CannotLockInMultiplem_Transactions and CannotLockInMultipleTransactions are two
            /// distinct keys with distinct values. Each has its own property, so the two resource
            /// entries are read independently and editing one leaves the other unchanged.
            /// </summary>
            public const string CannotLockInMultiplem_Transactions = "CannotLockInMultiplem_Transactions";
            public const string CannotLockInMultipleTransactions = "CannotLockInMultipleTransactions";
            public const string ColumnMissingCorrelationName = "ColumnMissingCorrelationName";
            public const string CouldNotCommitChanges = "CouldNotCommitChanges";
            /// <summary>
            /// The Counter_ keys go through the same culture-aware lookup as the messages, so the
            /// names they produce change whenever Culture changes.
            /// </summary>
            public const string Counter_Category = "Counter_Category";
            public const string Counter_DeleteQueryCounter = "Counter_DeleteQueryCounter";
            public const string Counter_DynamicQueryCounter = "Counter_DynamicQueryCounter";
            public const string Counter_InsertQueryCounter = "Counter_InsertQueryCounter";
            public const string Counter_OutstandingConnections = "Counter_OutstandingConnections";
            public const string Counter_SelectQueryCounter = "Counter_SelectQueryCounter";
            public const string Counter_UpdateQueryCounter = "Counter_UpdateQueryCounter";
            /// <summary>
            /// Looked up like any message, so the default user name it yields is whatever the
            /// resource entry holds for the active culture.
            /// </summary>
            public const string DefaultSystemUser = "DefaultSystemUser";
            public const string Error_CannotGetUpdateDate = "Error_CannotGetUpdateDate";
            public const string Error_ConcurrencyViolation = "Error_ConcurrencyViolation";
            public const string Error_DuplicateDataSource = "Error_DuplicateDataSource";
            public const string Error_UnsupportedMemoryQuery = "Error_UnsupportedMemoryQuery";            
            public const string Exception_CommitNotPossible = "Exception_CommitNotPossible";
            public const string Exception_CreationOrderSortFailed = "Exception_CreationOrderSortFailed";
            public const string Exception_DeleteNotPossible = "Exception_DeleteNotPossible";
            public const string Exception_DisposingUncommitedTransaction = "Exception_DisposingUncommitedTransaction";
            public const string Exception_DuplicateDroid = "Exception_DuplicateDroid";
            public const string Exception_InvalidCacheApi = "Exception_InvalidCacheApi";
            public const string Exception_InvalidDataSource = "Exception_InvalidDataSource";
            public const string Exception_InvalidQueryParameterValues = "Exception_InvalidQueryParameterValues";
            public const string Exception_InvalidTransactionContext = "Exception_InvalidTransactionContext";
            public const string Exception_MismatchedTransaction = "Exception_MismatchedTransaction";
            public const string Exception_MissingConfigurationSection = "Exception_MissingConfigurationSection";
            public const string Exception_NoMetaProvider = "Exception_NoMetaProvider";
            public const string Exception_NotImplemented = "Exception_NotImplemented";
            public const string Exception_TransactionCommitError = "Exception_TransactionCommitError";
            public const string Exception_UndefinedAttribute = "Exception_UndefinedAttribute";
            public const string Exception_UndefinedDataModel = "Exception_UndefinedDataModel";
            public const string Exception_UndefinedDataSource = "Exception_UndefinedDataSource";
            public const string Exception_UndefinedDataStore = "Exception_UndefinedDataStore";
            public const string Exception_UndefinedEntity = "Exception_UndefinedEntity";
            public const string Exception_UndefinedProperty = "Exception_UndefinedProperty";
            public const string Exception_UninitializedDataSource = "Exception_UninitializedDataSource";
            public const string Exception_UninstantiableType = "Exception_UninstantiableType";
            public const string Exception_UnknownTransaction = "Exception_UnknownTransaction";            
            public const string Exception_UnsupportedArrayElement = "Exception_UnsupportedArrayElement";
            public const string Exception_WrongTransactionState = "Exception_WrongTransactionState";            
            public const string IncorrectValueTypeOperand = "IncorrectValueTypeOperand";
            public const string MissingPrimaryKeyColumn = "MissingPrimaryKeyColumn";
            public const string NotInsideATransaction = "NotInsideATransaction";
            public const string ReadonlyResult = "ReadonlyResult";
            public const string ReadonlyResultUncacheable = "ReadonlyResultUncacheable";
            public const string TransactionLockFailure = "TransactionLockFailure";
            public const string UnexpectedParameterTypeOperand = "UnexpectedParameterTypeOperand";
            public const string UnsupportedPredicateOperator = "UnsupportedPredicateOperator";
            public const string UnsupportedSelectQuery = "UnsupportedSelectQuery";
            public const string Warning_NoSystemUser = "Warning_NoSystemUser";

            /// <summary>
            /// Upper-case keys follow the same naming rule. Among these twelve, only
            /// UNKNOWN_DATABASE_TYPE has a formatting accessor; the other eleven are read as fixed
            /// text through properties.
            /// </summary>
            public const string CAN_NOT_CREATE_CONNECTION = "CAN_NOT_CREATE_CONNECTION";
            public const string CAN_NOT_SET_ENTLIB = "CAN_NOT_SET_ENTLIB";
            public const string CONNECTION_SPECIFICATION_NOT_INITIALIZED = "CONNECTION_SPECIFICATION_NOT_INITIALIZED";
            public const string DB_PROVIDER_SPECIFICATION_NOT_INITIALIZED = "DB_PROVIDER_SPECIFICATION_NOT_INITIALIZED";
            public const string ERROR_BUSY_CONNECTION = "ERROR_BUSY_CONNECTION";
            public const string ERROR_COMMIT_INVALID_TRANSACTION = "ERROR_COMMIT_INVALID_TRANSACTION";
            public const string ERROR_ROLLBACK_INVALID_TRANSACTION = "ERROR_ROLLBACK_INVALID_TRANSACTION";
            public const string INCOMPATIBLE_DB_PROVIDER = "INCOMPATIBLE_DB_PROVIDER";
            public const string INVALID_INSTANCE_NAME = "INVALID_INSTANCE_NAME";
            public const string INVALID_INVARIANT_NAME = "INVALID_INVARIANT_NAME";
            public const string NULL_PROVIDER_SPEC = "NULL_PROVIDER_SPEC";
            public const string UNKNOWN_DATABASE_TYPE = "UNKNOWN_DATABASE_TYPE";

            /// <summary>
            /// Exception_AmbiguousJoin and Exception_AmbiguousJoin1 are separate entries. The
            /// one-argument Exception_AmbiguousJoin accessor reads this one, and the three-argument
            /// overload reads the next.
            /// </summary>
            public const string Exception_AmbiguousJoin = "Exception_AmbiguousJoin";
            public const string Exception_AmbiguousJoin1 = "Exception_AmbiguousJoin1";
            public const string Exception_InconsistentAttributeAndValueType = "Exception_InconsistentAttributeAndValueType";
            public const string Exception_InconsistentValuesAndAttributes = "Exception_InconsistentValuesAndAttributes";
            public const string Exception_InvalidComparison = "Exception_InvalidComparison";
            public const string Exception_InvalidEntitiesArray = "Exception_InvalidEntitiesArray";
            public const string Exception_InvalidEntityParameterBinding = "Exception_InvalidEntityParameterBinding";
            public const string Exception_InvalidFunctionOperands = "Exception_InvalidFunctionOperands";
            public const string Exception_InvalidLogicalOperator = "Exception_InvalidLogicalOperator";
            /// <summary>
            /// Also split in two: the three-argument Exception_InvalidOperandType accessor reads
            /// this key, while the two-argument overload reads Exception_InvalidOperandType2.
            /// </summary>
            public const string Exception_InvalidOperandType = "Exception_InvalidOperandType";
            public const string Exception_InvalidOperandType2 = "Exception_InvalidOperandType2";
            public const string Exception_InvalidPredicateOperator = "Exception_InvalidPredicateOperator";
            public const string Exception_MissingEntityParameterBinding = "Exception_MissingEntityParameterBinding";
            public const string Exception_PropertyNotImplemented = "Exception_PropertyNotImplemented";
            /// <summary>
            /// String_Source and String_Target are plain words returned by properties without
            /// formatting.
            /// </summary>
            public const string String_Source = "String_Source";
            public const string String_Target = "String_Target";

            /// <summary>
            /// Last group of keys; the accessors for the three Compare_ keys take Object, so
            /// callers can pass any value for the single placeholder.
            /// </summary>
            public const string Compare_InvalidAttributeArgument = "Compare_InvalidAttributeArgument";
            public const string Compare_InvalidEntityArgument = "Compare_InvalidEntityArgument";
            public const string Compare_InvalidKeyArgument = "Compare_InvalidKeyArgument";
            public const string Exception_AlreadySet = "Exception_AlreadySet";
            public const string Exception_InvalidKeyType = "Exception_InvalidKeyType";
            public const string Exception_WrongProviderType = "Exception_WrongProviderType";
            public const string Exception_InconsistentParameterBindings = "Exception_InconsistentParameterBindings";
            public const string Exception_UnsupportedDbProviderFactory = "Exception_UnsupportedDbProviderFactory";
            public const string Exception_UnsupportedOperandType = "Exception_UnsupportedOperandType";
            public const string Error_UnselectedEntity = "Error_UnselectedEntity";
            public const string Exception_ArrayTooSmall = "Exception_ArrayTooSmall";
            public const string Exception_DuplicateKey = "Exception_DuplicateKey";
            public const string Exception_InvalidJoin = "Exception_InvalidJoin";
            public const string Exception_InvalidView = "Exception_InvalidView";
            public const string Exception_InvalidViewSource = "Exception_InvalidViewSource";
            public const string Exception_MultimapDuplicateKey = "Exception_MultimapDuplicateKey";
            public const string Exception_QueryFailed = "Exception_QueryFailed";
            public const string Exception_UnsupportedConditional = "Exception_UnsupportedConditional";
            public const string Exception_UnsupportedPredicateQuery = "Exception_UnsupportedPredicateQuery";
            /// <summary>
            /// Last key in the table; its accessor passes three values in the order elementType,
            /// elementText, query.
            /// </summary>
            public const string Warning_UnsupportedInMemoryQuery = "Warning_UnsupportedInMemoryQuery";

            #endregion

            #region Private Constructors 

            /// <summary>
            /// Prevent creation of this class
            /// </summary>
            private Keys() { }

            #endregion

            #region Public Static Properties

            /// <summary>
            /// Gets or sets the culture that overrides currect culture for resource retrival and string formatting.
            /// </summary>
            /// <value>The defaulkt culture to use if nothing is specified explicitly.</value> 
            public static global::System.Globalization.CultureInfo Culture
            {
                // Returns the field directly. Until something assigns Culture, the field holds its
                // default value of null.
                get { return _culture; }
                // Because the field is static, an assignment changes the culture for every later
                // lookup by any caller, not only the one that set it. A null value is stored and
                // passed on unchanged.
                set { _culture = value; }
            }

            #endregion

            #region Public Static Methods

            /// <summary>
            /// Returns the entry exactly as looked up, with no formatting, so any braces such as
            /// {0} in the text come back literally. Every property accessor in the outer class goes
            /// through this overload.
            /// </summary>
            public static string GetString(string key)
            {
                // The culture handed to the lookup is whatever _culture holds at call time,
                // including null when Culture was never assigned.
                return ResourceStrings.ResourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Looks up a localized string by key and formats it with the given arguments.
            /// </summary>
            public static string GetString(string key, Object[] args)
            {
                // Same lookup as the single-argument overload, so both follow the same culture
                // rule.
                string resource = ResourceStrings.ResourceManager.GetString(key, _culture);
                // Placeholders are filled by position from args: with text "{0} of {1}" and args
                // {3, 5} the result is "3 of 5". A null looked-up text makes string.Format throw
                // ArgumentNullException. A placeholder index at or beyond args.Length throws
                // FormatException. Extra args are ignored, and a null element is written as an
                // empty string.
                resource = string.Format(resource, args);
                return resource;
            }


            #endregion

            #region Private Static Fields

            /// <summary>
            /// Static, so one value is shared by every caller and thread. It has no initializer and
            /// starts as null.
            /// </summary>
            static global::System.Globalization.CultureInfo _culture;

            #endregion
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// numModules is an int boxed into the array. The four values fill {0} to {3} in the order
        /// numModules, moduleName, dataSourceName, usingName.
        /// </summary>
        public static String Error_AmbiguousImplementationModules(int numModules, String moduleName, String dataSourceName, String usingName) 
        {
            return Keys.GetString(Keys.Error_AmbiguousImplementationModules, new object[] {numModules, moduleName, dataSourceName, usingName});
        }


        /// <summary>
        /// Supplies one value, so the entry can only use {0}; a reference to {1} in the text would
        /// make string.Format throw FormatException.
        /// </summary>
        public static String Error_NoFacadeModule(String moduleName) 
        {
            return Keys.GetString(Keys.Error_NoFacadeModule, new object[] {moduleName});
        }


        /// <summary>
        /// moduleName becomes {0} and dataSourceName becomes {1}; swapping the parameters at a call
        /// site swaps them in the message without any compile error.
        /// </summary>
        public static String Error_NoImplementationModule(String moduleName, String dataSourceName) 
        {
            return Keys.GetString(Keys.Error_NoImplementationModule, new object[] {moduleName, dataSourceName});
        }


        /// <summary>
        /// The single string fills {0} of the Exception_AbstractQueryProcessor entry.
        /// </summary>
        public static String Exception_AbstractQueryProcessor(String abstractEntityType) 
        {
            return Keys.GetString(Keys.Exception_AbstractQueryProcessor, new object[] {abstractEntityType});
        }


        /// <summary>
        /// The droid value fills {0}. The text comes from Exception_DuplicateIdentifiable, a
        /// different entry from the one Exception_DuplicateDroid reads further down.
        /// </summary>
        public static String Exception_DuplicateIdentifiable(String droid) 
        {
            return Keys.GetString(Keys.Exception_DuplicateIdentifiable, new object[] {droid});
        }


        /// <summary>
        /// Takes Object, not String, so any value can be passed. string.Format writes it through
        /// its ToString, and a null argument appears as an empty string.
        /// </summary>
        public static String Exception_FailedToCreateDataObject(Object arg0) 
        {
            return Keys.GetString(Keys.Exception_FailedToCreateDataObject, new object[] {arg0});
        }


        /// <summary>
        /// Both Object values are placed in order, arg0 as {0} and arg1 as {1}.
        /// </summary>
        public static String Exception_FailedToSetColumn(Object arg0, Object arg1) 
        {
            return Keys.GetString(Keys.Exception_FailedToSetColumn, new object[] {arg0, arg1});
        }


        /// <summary>
        /// requiredType fills {0} and providedType fills {1}.
        /// </summary>
        public static String Exception_IncorrectBridgeInterfaceImplementation(String requiredType, String providedType) 
        {
            return Keys.GetString(Keys.Exception_IncorrectBridgeInterfaceImplementation, new object[] {requiredType, providedType});
        }


        /// <summary>
        /// The operator text is passed as is to {0}; no validation happens here.
        /// </summary>
        public static String Exception_InvalidBinaryOperator(String op) 
        {
            return Keys.GetString(Keys.Exception_InvalidBinaryOperator, new object[] {op});
        }


        /// <summary>
        /// Same shape as the binary and unary accessors but reads its own key.
        /// </summary>
        public static String Exception_InvalidNullaryOperator(String op) 
        {
            return Keys.GetString(Keys.Exception_InvalidNullaryOperator, new object[] {op});
        }


        /// <summary>
        /// The type string fills {0} of the Exception_InvalidSingleton entry.
        /// </summary>
        public static String Exception_InvalidSingleton(String type) 
        {
            return Keys.GetString(Keys.Exception_InvalidSingleton, new object[] {type});
        }


        /// <summary>
        /// The operator string becomes {0} of the unary-operator entry.
        /// </summary>
        public static String Exception_InvalidUnaryOperator(String op) 
        {
            return Keys.GetString(Keys.Exception_InvalidUnaryOperator, new object[] {op});
        }


        /// <summary>
        /// Three strings in the order versionNumber, minVersionNumber, maxVersionNumber fill {0},
        /// {1} and {2}. For example, ("5", "1", "3") yields {0}=5, {1}=1 and {2}=3.
        /// </summary>
        public static String Exception_InvalidVersionNumber(String versionNumber, String minVersionNumber, String maxVersionNumber) 
        {
            return Keys.GetString(Keys.Exception_InvalidVersionNumber, new object[] {versionNumber, minVersionNumber, maxVersionNumber});
        }


        /// <summary>
        /// dataModelType is {0} and attribute is {1}.
        /// </summary>
        public static String Exception_MandatoryAttribute(String dataModelType, String attribute) 
        {
            return Keys.GetString(Keys.Exception_MandatoryAttribute, new object[] {dataModelType, attribute});
        }


        /// <summary>
        /// relationshipName is {0} and entityname is {1}.
        /// </summary>
        public static String Exception_MissingOrAmbiguousRelationship(String relationshipName, String entityname) 
        {
            return Keys.GetString(Keys.Exception_MissingOrAmbiguousRelationship, new object[] {relationshipName, entityname});
        }


        /// <summary>
        /// A single value for {0}.
        /// </summary>
        public static String Exception_MissingSimpleTable(String simpleTableResult) 
        {
            return Keys.GetString(Keys.Exception_MissingSimpleTable, new object[] {simpleTableResult});
        }


        /// <summary>
        /// modules arrives as one string, so a list of modules must already be joined by the caller
        /// before it reaches {0}.
        /// </summary>
        public static String Exception_ModuleLoadFailed(String modules) 
        {
            return Keys.GetString(Keys.Exception_ModuleLoadFailed, new object[] {modules});
        }


        /// <summary>
        /// implType fills {0} and dataSourceId fills {1}.
        /// </summary>
        public static String Exception_NoImplAccessor(String implType, String dataSourceId) 
        {
            return Keys.GetString(Keys.Exception_NoImplAccessor, new object[] {implType, dataSourceId});
        }


        /// <summary>
        /// Takes Object, so the value is rendered through its ToString when placed in {0}.
        /// </summary>
        public static String Exception_NotEnum(Object arg0) 
        {
            return Keys.GetString(Keys.Exception_NotEnum, new object[] {arg0});
        }


        /// <summary>
        /// rootPartType is {0} and expectedType is {1}.
        /// </summary>
        public static String Exception_UnexpectedRootModelType(String rootPartType, String expectedType) 
        {
            return Keys.GetString(Keys.Exception_UnexpectedRootModelType, new object[] {rootPartType, expectedType});
        }


        /// <summary>
        /// expected and actual are ints boxed into the array. A call ("Order", "Lines", 1, 3)
        /// yields the array {"Order", "Lines", 1, 3}, so {2} becomes 1 and {3} becomes 3.
        /// </summary>
        public static String Exception_WrongCardinality(String obj, String relation, int expected, int actual) 
        {
            return Keys.GetString(Keys.Exception_WrongCardinality, new object[] {obj, relation, expected, actual});
        }


        /// <summary>
        /// Three-argument form reading Exception_WrongType: column is {0}, expectedType is {1},
        /// actualType is {2}. The two-argument overload further down reads Exception_WrongType2
        /// instead.
        /// </summary>
        public static String Exception_WrongType(String column, String expectedType, String actualType) 
        {
            return Keys.GetString(Keys.Exception_WrongType, new object[] {column, expectedType, actualType});
        }


        /// <summary>
        /// Reads Exception_AmbiguousJoin1, not Exception_AmbiguousJoin. Overloads are chosen by
        /// argument count, so a call with one string binds to the other overload and its other
        /// entry.
        /// </summary>
        public static String Exception_AmbiguousJoin(String relationName, String entityName, String sourceOrTarget) 
        {
            return Keys.GetString(Keys.Exception_AmbiguousJoin1, new object[] {relationName, entityName, sourceOrTarget});
        }


        /// <summary>
        /// attributeName, attributeType and valueType fill {0}, {1} and {2} in that order.
        /// </summary>
        public static String Exception_InconsistentAttributeAndValueType(String attributeName, String attributeType, String valueType) 
        {
            return Keys.GetString(Keys.Exception_InconsistentAttributeAndValueType, new object[] {attributeName, attributeType, valueType});
        }


        /// <summary>
        /// A property rather than a method: it uses the unformatted overload, so the text is
        /// returned exactly as stored, and each read repeats the lookup.
        /// </summary>
        public static String Exception_InconsistentValuesAndAttributes 
        {
           get {
                return Keys.GetString(Keys.Exception_InconsistentValuesAndAttributes);
           }
        }


        /// <summary>
        /// The type string fills {0}.
        /// </summary>
        public static String Exception_InvalidComparison(String type) 
        {
            return Keys.GetString(Keys.Exception_InvalidComparison, new object[] {type});
        }


        /// <summary>
        /// Fixed text read afresh on every access.
        /// </summary>
        public static String Exception_InvalidEntitiesArray 
        {
           get {
                return Keys.GetString(Keys.Exception_InvalidEntitiesArray);
           }
        }


        /// <summary>
        /// position is an int boxed into the array as {0}, and parameterType is {1}.
        /// </summary>
        public static String Exception_InvalidEntityParameterBinding(int position, String parameterType) 
        {
            return Keys.GetString(Keys.Exception_InvalidEntityParameterBinding, new object[] {position, parameterType});
        }


        /// <summary>
        /// functionName fills {0}.
        /// </summary>
        public static String Exception_InvalidFunctionOperands(String functionName) 
        {
            return Keys.GetString(Keys.Exception_InvalidFunctionOperands, new object[] {functionName});
        }


        /// <summary>
        /// The logical-operator text fills {0} unchanged.
        /// </summary>
        public static String Exception_InvalidLogicalOperator(String logicalOp) 
        {
            return Keys.GetString(Keys.Exception_InvalidLogicalOperator, new object[] {logicalOp});
        }


        /// <summary>
        /// Two-argument form reading Exception_InvalidOperandType2: operandType is {0} and
        /// operatorType is {1}.
        /// </summary>
        public static String Exception_InvalidOperandType(String operandType, String operatorType) 
        {
            return Keys.GetString(Keys.Exception_InvalidOperandType2, new object[] {operandType, operatorType});
        }


        /// <summary>
        /// predicateOp fills {0} of the Exception_InvalidPredicateOperator entry.
        /// </summary>
        public static String Exception_InvalidPredicateOperator(String predicateOp) 
        {
            return Keys.GetString(Keys.Exception_InvalidPredicateOperator, new object[] {predicateOp});
        }


        /// <summary>
        /// The int position becomes {0}.
        /// </summary>
        public static String Exception_MissingEntityParameterBinding(int position) 
        {
            return Keys.GetString(Keys.Exception_MissingEntityParameterBinding, new object[] {position});
        }


        /// <summary>
        /// property is {0} and type is {1}.
        /// </summary>
        public static String Exception_PropertyNotImplemented(String property, String type) 
        {
            return Keys.GetString(Keys.Exception_PropertyNotImplemented, new object[] {property, type});
        }


        /// <summary>
        /// Returns a plain word for labelling, with no formatting applied.
        /// </summary>
        public static String String_Source 
        {
           get {
                return Keys.GetString(Keys.String_Source);
           }
        }


        /// <summary>
        /// Counterpart of String_Source, read the same way from its own entry.
        /// </summary>
        public static String String_Target 
        {
           get {
                return Keys.GetString(Keys.String_Target);
           }
        }


        /// <summary>
        /// Fixed text, looked up again on every read.
        /// </summary>
        public static String Exception_AlreadySet 
        {
           get {
                return Keys.GetString(Keys.Exception_AlreadySet);
           }
        }


        /// <summary>
        /// Fixed text from Exception_WrongProviderType.
        /// </summary>
        public static String Exception_WrongProviderType 
        {
           get {
                return Keys.GetString(Keys.Exception_WrongProviderType);
           }
        }


        /// <summary>
        /// Object parameter; the value fills {0} through its ToString.
        /// </summary>
        public static String Compare_InvalidAttributeArgument(Object arg0) 
        {
            return Keys.GetString(Keys.Compare_InvalidAttributeArgument, new object[] {arg0});
        }


        /// <summary>
        /// Same form as the attribute and key variants but reads the entity entry.
        /// </summary>
        public static String Compare_InvalidEntityArgument(Object arg0) 
        {
            return Keys.GetString(Keys.Compare_InvalidEntityArgument, new object[] {arg0});
        }


        /// <summary>
        /// arg0 fills {0} of Compare_InvalidKeyArgument.
        /// </summary>
        public static String Compare_InvalidKeyArgument(Object arg0) 
        {
            return Keys.GetString(Keys.Compare_InvalidKeyArgument, new object[] {arg0});
        }


        /// <summary>
        /// keyType fills {0}.
        /// </summary>
        public static String Exception_InvalidKeyType(String keyType) 
        {
            return Keys.GetString(Keys.Exception_InvalidKeyType, new object[] {keyType});
        }


        /// <summary>
        /// Fixed text, so nothing is substituted.
        /// </summary>
        public static String Exception_InconsistentParameterBindings 
        {
           get {
                return Keys.GetString(Keys.Exception_InconsistentParameterBindings);
           }
        }


        /// <summary>
        /// dbProviderFactoryType fills {0}.
        /// </summary>
        public static String Exception_UnsupportedDbProviderFactory(String dbProviderFactoryType) 
        {
            return Keys.GetString(Keys.Exception_UnsupportedDbProviderFactory, new object[] {dbProviderFactoryType});
        }


        /// <summary>
        /// operandType fills {0}.
        /// </summary>
        public static String Exception_UnsupportedOperandType(String operandType) 
        {
            return Keys.GetString(Keys.Exception_UnsupportedOperandType, new object[] {operandType});
        }


        /// <summary>
        /// Fixed text read on each access.
        /// </summary>
        public static String Exception_ArrayTooSmall 
        {
           get {
                return Keys.GetString(Keys.Exception_ArrayTooSmall);
           }
        }


        /// <summary>
        /// Fixed text from Exception_InvalidViewSource; it is a different entry from the formatted
        /// Exception_InvalidView.
        /// </summary>
        public static String Exception_InvalidViewSource 
        {
           get {
                return Keys.GetString(Keys.Exception_InvalidViewSource);
           }
        }


        /// <summary>
        /// Fixed text from Exception_MultimapDuplicateKey; it is separate from the formatted
        /// Exception_DuplicateKey.
        /// </summary>
        public static String Exception_MultimapDuplicateKey 
        {
           get {
                return Keys.GetString(Keys.Exception_MultimapDuplicateKey);
           }
        }


        /// <summary>
        /// Exception_QueryFailed is a separate entry from the Exception_QueryFailure key.
        /// </summary>
        public static String Exception_QueryFailed 
        {
           get {
                return Keys.GetString(Keys.Exception_QueryFailed);
           }
        }


        /// <summary>
        /// Fixed text, returned without formatting.
        /// </summary>
        public static String Exception_UnsupportedPredicateQuery 
        {
           get {
                return Keys.GetString(Keys.Exception_UnsupportedPredicateQuery);
           }
        }


        /// <summary>
        /// entityType is {0} and query is {1}.
        /// </summary>
        public static String Error_UnselectedEntity(String entityType, String query) 
        {
            return Keys.GetString(Keys.Error_UnselectedEntity, new object[] {entityType, query});
        }


        /// <summary>
        /// One-argument form reading Exception_AmbiguousJoin, with entityType as {0}.
        /// </summary>
        public static String Exception_AmbiguousJoin(string entityType) 
        {
            return Keys.GetString(Keys.Exception_AmbiguousJoin, new object[] {entityType});
        }


        /// <summary>
        /// key fills {0}.
        /// </summary>
        public static String Exception_DuplicateKey(String key) 
        {
            return Keys.GetString(Keys.Exception_DuplicateKey, new object[] {key});
        }


        /// <summary>
        /// Five values fill {0} to {4} in the order relationName, sourceName, targetName, leftName,
        /// rightName.
        /// </summary>
        public static String Exception_InvalidJoin(String relationName, String sourceName, String targetName, String leftName, String rightName) 
        {
            return Keys.GetString(Keys.Exception_InvalidJoin, new object[] {relationName, sourceName, targetName, leftName, rightName});
        }


        /// <summary>
        /// Three-argument form reading Exception_InvalidOperandType: operandText is {0},
        /// operandType is {1}, requiredOperandType is {2}.
        /// </summary>
        public static String Exception_InvalidOperandType(String operandText, String operandType, String requiredOperandType) 
        {
            return Keys.GetString(Keys.Exception_InvalidOperandType, new object[] {operandText, operandType, requiredOperandType});
        }


        /// <summary>
        /// viewConstraint fills {0}.
        /// </summary>
        public static String Exception_InvalidView(String viewConstraint) 
        {
            return Keys.GetString(Keys.Exception_InvalidView, new object[] {viewConstraint});
        }


        /// <summary>
        /// conditionalType fills {0}.
        /// </summary>
        public static String Exception_UnsupportedConditional(String conditionalType) 
        {
            return Keys.GetString(Keys.Exception_UnsupportedConditional, new object[] {conditionalType});
        }


        /// <summary>
        /// elementType, elementText and query fill {0}, {1} and {2}.
        /// </summary>
        public static String Warning_UnsupportedInMemoryQuery(String elementType, String elementText, String query) 
        {
            return Keys.GetString(Keys.Warning_UnsupportedInMemoryQuery, new object[] {elementType, elementText, query});
        }


        /// <summary>
        /// Fixed text from the upper-case connection group.
        /// </summary>
        public static String CAN_NOT_CREATE_CONNECTION 
        {
           get {
                return Keys.GetString(Keys.CAN_NOT_CREATE_CONNECTION);
           }
        }


        /// <summary>
        /// Fixed text; no values are substituted.
        /// </summary>
        public static String CAN_NOT_SET_ENTLIB 
        {
           get {
                return Keys.GetString(Keys.CAN_NOT_SET_ENTLIB);
           }
        }


        /// <summary>
        /// Fixed text read on each access.
        /// </summary>
        public static String CONNECTION_SPECIFICATION_NOT_INITIALIZED 
        {
           get {
                return Keys.GetString(Keys.CONNECTION_SPECIFICATION_NOT_INITIALIZED);
           }
        }


        /// <summary>
        /// Fixed text from DB_PROVIDER_SPECIFICATION_NOT_INITIALIZED.
        /// </summary>
        public static String DB_PROVIDER_SPECIFICATION_NOT_INITIALIZED 
        {
           get {
                return Keys.GetString(Keys.DB_PROVIDER_SPECIFICATION_NOT_INITIALIZED);
           }
        }


        /// <summary>
        /// Fixed text from ERROR_BUSY_CONNECTION.
        /// </summary>
        public static String ERROR_BUSY_CONNECTION 
        {
           get {
                return Keys.GetString(Keys.ERROR_BUSY_CONNECTION);
           }
        }


        /// <summary>
        /// Fixed text from the commit entry; the rollback counterpart follows with its own key.
        /// </summary>
        public static String ERROR_COMMIT_INVALID_TRANSACTION 
        {
           get {
                return Keys.GetString(Keys.ERROR_COMMIT_INVALID_TRANSACTION);
           }
        }


        /// <summary>
        /// Fixed text from ERROR_ROLLBACK_INVALID_TRANSACTION.
        /// </summary>
        public static String ERROR_ROLLBACK_INVALID_TRANSACTION 
        {
           get {
                return Keys.GetString(Keys.ERROR_ROLLBACK_INVALID_TRANSACTION);
           }
        }


        /// <summary>
        /// Fixed text from INCOMPATIBLE_DB_PROVIDER.
        /// </summary>
        public static String INCOMPATIBLE_DB_PROVIDER 
        {
           get {
                return Keys.GetString(Keys.INCOMPATIBLE_DB_PROVIDER);
           }
        }


        /// <summary>
        /// Fixed text from INVALID_INSTANCE_NAME.
        /// </summary>
        public static String INVALID_INSTANCE_NAME 
        {
           get {
                return Keys.GetString(Keys.INVALID_INSTANCE_NAME);
           }
        }


        /// <summary>
        /// Fixed text from INVALID_INVARIANT_NAME.
        /// </summary>
        public static String INVALID_INVARIANT_NAME 
        {
           get {
                return Keys.GetString(Keys.INVALID_INVARIANT_NAME);
           }
        }


        /// <summary>
        /// Fixed text from NULL_PROVIDER_SPEC.
        /// </summary>
        public static String NULL_PROVIDER_SPEC 
        {
           get {
                return Keys.GetString(Keys.NULL_PROVIDER_SPEC);
           }
        }


        /// <summary>
        /// The only upper-case key exposed as a method: databaseType fills {0}.
        /// </summary>
        public static String UNKNOWN_DATABASE_TYPE(String databaseType) 
        {
            return Keys.GetString(Keys.UNKNOWN_DATABASE_TYPE, new object[] {databaseType});
        }


        /// <summary>
        /// Fixed text from ArgumentInconsistent.
        /// </summary>
        public static String ArgumentInconsistent 
        {
           get {
                return Keys.GetString(Keys.ArgumentInconsistent);
           }
        }


        /// <summary>
        /// Fixed text, read afresh each time.
        /// </summary>
        public static String CannotChangeTransactionIsolationLevel 
        {
           get {
                return Keys.GetString(Keys.CannotChangeTransactionIsolationLevel);
           }
        }


        /// <summary>
        /// Reads CannotLockInMultiplem_Transactions, which is a different entry from the one the
        /// next property reads.
        /// </summary>
        public static String CannotLockInMultiplem_Transactions 
        {
           get {
                return Keys.GetString(Keys.CannotLockInMultiplem_Transactions);
           }
        }


        /// <summary>
        /// Reads CannotLockInMultipleTransactions.
        /// </summary>
        public static String CannotLockInMultipleTransactions 
        {
           get {
                return Keys.GetString(Keys.CannotLockInMultipleTransactions);
           }
        }


        /// <summary>
        /// Fixed text from CouldNotCommitChanges.
        /// </summary>
        public static String CouldNotCommitChanges 
        {
           get {
                return Keys.GetString(Keys.CouldNotCommitChanges);
           }
        }


        /// <summary>
        /// The counter category name is looked up like a message, so its value follows the culture
        /// active at the time of the read.
        /// </summary>
        public static String Counter_Category 
        {
           get {
                return Keys.GetString(Keys.Counter_Category);
           }
        }


        /// <summary>
        /// The delete counter name is looked up with the current culture.
        /// </summary>
        public static String Counter_DeleteQueryCounter 
        {
           get {
                return Keys.GetString(Keys.Counter_DeleteQueryCounter);
           }
        }


        /// <summary>
        /// The dynamic-query counter name, looked up with the current culture.
        /// </summary>
        public static String Counter_DynamicQueryCounter 
        {
           get {
                return Keys.GetString(Keys.Counter_DynamicQueryCounter);
           }
        }


        /// <summary>
        /// The insert counter name, read the same way.
        /// </summary>
        public static String Counter_InsertQueryCounter 
        {
           get {
                return Keys.GetString(Keys.Counter_InsertQueryCounter);
           }
        }


        /// <summary>
        /// The outstanding-connections counter name.
        /// </summary>
        public static String Counter_OutstandingConnections 
        {
           get {
                return Keys.GetString(Keys.Counter_OutstandingConnections);
           }
        }


        /// <summary>
        /// The select counter name.
        /// </summary>
        public static String Counter_SelectQueryCounter 
        {
           get {
                return Keys.GetString(Keys.Counter_SelectQueryCounter);
           }
        }


        /// <summary>
        /// The update counter name, last of the Counter_ properties.
        /// </summary>
        public static String Counter_UpdateQueryCounter 
        {
           get {
                return Keys.GetString(Keys.Counter_UpdateQueryCounter);
           }
        }


        /// <summary>
        /// Returns the default user name stored in resources, read anew on each access.
        /// </summary>
        public static String DefaultSystemUser 
        {
           get {
                return Keys.GetString(Keys.DefaultSystemUser);
           }
        }


        /// <summary>
        /// Fixed text from Exception_CreationOrderSortFailed.
        /// </summary>
        public static String Exception_CreationOrderSortFailed 
        {
           get {
                return Keys.GetString(Keys.Exception_CreationOrderSortFailed);
           }
        }


        /// <summary>
        /// Fixed text from Exception_DisposingUncommitedTransaction.
        /// </summary>
        public static String Exception_DisposingUncommitedTransaction 
        {
           get {
                return Keys.GetString(Keys.Exception_DisposingUncommitedTransaction);
           }
        }


        /// <summary>
        /// Fixed text from Exception_MismatchedTransaction.
        /// </summary>
        public static String Exception_MismatchedTransaction 
        {
           get {
                return Keys.GetString(Keys.Exception_MismatchedTransaction);
           }
        }


        /// <summary>
        /// Fixed text from Exception_NoMetaProvider.
        /// </summary>
        public static String Exception_NoMetaProvider 
        {
           get {
                return Keys.GetString(Keys.Exception_NoMetaProvider);
           }
        }


        /// <summary>
        /// Reads the same key as Exception_NullDataObject below, but through the unformatted
        /// overload, so any placeholder in that entry is returned literally rather than filled.
        /// </summary>
        public static String SimpleException_NullDataObject
        {
            get
            {
                return Keys.GetString(Keys.Exception_NullDataObject);
            }
        }


        /// <summary>
        /// Formatted form of the same entry: arg0 fills {0} through its ToString.
        /// </summary>
        public static String Exception_NullDataObject(Object arg0) 
        {
            return Keys.GetString(Keys.Exception_NullDataObject, new object[] {arg0});
        }


        /// <summary>
        /// Fixed text from Exception_TransactionCommitError.
        /// </summary>
        public static String Exception_TransactionCommitError 
        {
           get {
                return Keys.GetString(Keys.Exception_TransactionCommitError);
           }
        }


        /// <summary>
        /// Fixed text from Exception_UnknownTransaction.
        /// </summary>
        public static String Exception_UnknownTransaction 
        {
           get {
                return Keys.GetString(Keys.Exception_UnknownTransaction);
           }
        }


        /// <summary>
        /// Fixed text from NotInsideATransaction.
        /// </summary>
        public static String NotInsideATransaction 
        {
           get {
                return Keys.GetString(Keys.NotInsideATransaction);
           }
        }


        /// <summary>
        /// Fixed text from ReadonlyResult; the next property reads a separate entry.
        /// </summary>
        public static String ReadonlyResult 
        {
           get {
                return Keys.GetString(Keys.ReadonlyResult);
           }
        }


        /// <summary>
        /// Fixed text from ReadonlyResultUncacheable.
        /// </summary>
        public static String ReadonlyResultUncacheable 
        {
           get {
                return Keys.GetString(Keys.ReadonlyResultUncacheable);
           }
        }


        /// <summary>
        /// Fixed text from TransactionLockFailure.
        /// </summary>
        public static String TransactionLockFailure 
        {
           get {
                return Keys.GetString(Keys.TransactionLockFailure);
           }
        }


        /// <summary>
        /// Fixed text from UnexpectedParameterTypeOperand.
        /// </summary>
        public static String UnexpectedParameterTypeOperand 
        {
           get {
                return Keys.GetString(Keys.UnexpectedParameterTypeOperand);
           }
        }


        /// <summary>
        /// Fixed text from UnsupportedSelectQuery.
        /// </summary>
        public static String UnsupportedSelectQuery 
        {
           get {
                return Keys.GetString(Keys.UnsupportedSelectQuery);
           }
        }


        /// <summary>
        /// Fixed text from Warning_NoSystemUser.
        /// </summary>
        public static String Warning_NoSystemUser 
        {
           get {
                return Keys.GetString(Keys.Warning_NoSystemUser);
           }
        }


        /// <summary>
        /// missingAttr fills {0}.
        /// </summary>
        public static String CannotInitPrimaryKey(String missingAttr) 
        {
            return Keys.GetString(Keys.CannotInitPrimaryKey, new object[] {missingAttr});
        }


        /// <summary>
        /// columnName fills {0}.
        /// </summary>
        public static String ColumnMissingCorrelationName(String columnName) 
        {
            return Keys.GetString(Keys.ColumnMissingCorrelationName, new object[] {columnName});
        }


        /// <summary>
        /// entityName fills {0}.
        /// </summary>
        public static String Error_CannotGetUpdateDate(String entityName) 
        {
            return Keys.GetString(Keys.Error_CannotGetUpdateDate, new object[] {entityName});
        }


        /// <summary>
        /// command is {0} and droid is {1}.
        /// </summary>
        public static String Error_ConcurrencyViolation(String command, String droid) 
        {
            return Keys.GetString(Keys.Error_ConcurrencyViolation, new object[] {command, droid});
        }


        /// <summary>
        /// dataSourceId fills {0}.
        /// </summary>
        public static String Error_DuplicateDataSource(String dataSourceId) 
        {
            return Keys.GetString(Keys.Error_DuplicateDataSource, new object[] {dataSourceId});
        }


        /// <summary>
        /// The sql text is placed into {0} verbatim; braces inside it are not parsed, because only
        /// the resource text acts as the format string.
        /// </summary>
        public static String Error_UnsupportedMemoryQuery(String sql) 
        {
            return Keys.GetString(Keys.Error_UnsupportedMemoryQuery, new object[] {sql});
        }


        /// <summary>
        /// objectDescription fills {0}.
        /// </summary>
        public static String Exception_CommitNotPossible(String objectDescription) 
        {
            return Keys.GetString(Keys.Exception_CommitNotPossible, new object[] {objectDescription});
        }


        /// <summary>
        /// entity1Name is {0} and entity2Name is {1}.
        /// </summary>
        public static String Exception_DeleteNotPossible(String entity1Name, String entity2Name) 
        {
            return Keys.GetString(Keys.Exception_DeleteNotPossible, new object[] {entity1Name, entity2Name});
        }


        /// <summary>
        /// Reads Exception_DuplicateDroid, a separate entry from the one used by
        /// Exception_DuplicateIdentifiable.
        /// </summary>
        public static String Exception_DuplicateDroid(String droid) 
        {
            return Keys.GetString(Keys.Exception_DuplicateDroid, new object[] {droid});
        }


        /// <summary>
        /// cacheApiType fills {0}.
        /// </summary>
        public static String Exception_InvalidCacheApi(String cacheApiType) 
        {
            return Keys.GetString(Keys.Exception_InvalidCacheApi, new object[] {cacheApiType});
        }


        /// <summary>
        /// dataSourceType fills {0}.
        /// </summary>
        public static String Exception_InvalidDataSource(String dataSourceType) 
        {
            return Keys.GetString(Keys.Exception_InvalidDataSource, new object[] {dataSourceType});
        }


        /// <summary>
        /// Both counts are boxed ints: a call (2, 1) yields {0}=2 and {1}=1.
        /// </summary>
        public static String Exception_InvalidQueryParameterValues(int needed, int supplied) 
        {
            return Keys.GetString(Keys.Exception_InvalidQueryParameterValues, new object[] {needed, supplied});
        }


        /// <summary>
        /// context is an Object, so {0} shows whatever its ToString returns, or an empty string for
        /// null.
        /// </summary>
        public static String Exception_InvalidTransactionContext(Object context) 
        {
            return Keys.GetString(Keys.Exception_InvalidTransactionContext, new object[] {context});
        }


        /// <summary>
        /// sectionName fills {0}.
        /// </summary>
        public static String Exception_MissingConfigurationSection(String sectionName) 
        {
            return Keys.GetString(Keys.Exception_MissingConfigurationSection, new object[] {sectionName});
        }


        /// <summary>
        /// methodName fills {0}.
        /// </summary>
        public static String Exception_NotImplemented(String methodName) 
        {
            return Keys.GetString(Keys.Exception_NotImplemented, new object[] {methodName});
        }


        /// <summary>
        /// model, entity and attribute fill {0}, {1} and {2}.
        /// </summary>
        public static String Exception_UndefinedAttribute(String model, String entity, String attribute) 
        {
            return Keys.GetString(Keys.Exception_UndefinedAttribute, new object[] {model, entity, attribute});
        }


        /// <summary>
        /// dataModelName fills {0}.
        /// </summary>
        public static String Exception_UndefinedDataModel(String dataModelName) 
        {
            return Keys.GetString(Keys.Exception_UndefinedDataModel, new object[] {dataModelName});
        }


        /// <summary>
        /// dataSourceTypeName fills {0}.
        /// </summary>
        public static String Exception_UndefinedDataSource(String dataSourceTypeName) 
        {
            return Keys.GetString(Keys.Exception_UndefinedDataSource, new object[] {dataSourceTypeName});
        }


        /// <summary>
        /// dataStoreName fills {0}.
        /// </summary>
        public static String Exception_UndefinedDataStore(String dataStoreName) 
        {
            return Keys.GetString(Keys.Exception_UndefinedDataStore, new object[] {dataStoreName});
        }


        /// <summary>
        /// model is {0} and entity is {1}.
        /// </summary>
        public static String Exception_UndefinedEntity(String model, String entity) 
        {
            return Keys.GetString(Keys.Exception_UndefinedEntity, new object[] {model, entity});
        }


        /// <summary>
        /// property is {0} and type is {1}.
        /// </summary>
        public static String Exception_UndefinedProperty(String property, String type) 
        {
            return Keys.GetString(Keys.Exception_UndefinedProperty, new object[] {property, type});
        }


        /// <summary>
        /// dataSourceId fills {0}.
        /// </summary>
        public static String Exception_UninitializedDataSource(String dataSourceId) 
        {
            return Keys.GetString(Keys.Exception_UninitializedDataSource, new object[] {dataSourceId});
        }


        /// <summary>
        /// typeName fills {0}.
        /// </summary>
        public static String Exception_UninstantiableType(String typeName) 
        {
            return Keys.GetString(Keys.Exception_UninstantiableType, new object[] {typeName});
        }


        /// <summary>
        /// queryDataType fills {0}.
        /// </summary>
        public static String Exception_UnsupportedArrayElement(String queryDataType) 
        {
            return Keys.GetString(Keys.Exception_UnsupportedArrayElement, new object[] {queryDataType});
        }


        /// <summary>
        /// operation is {0} and state is {1}.
        /// </summary>
        public static String Exception_WrongTransactionState(String operation, String state) 
        {
            return Keys.GetString(Keys.Exception_WrongTransactionState, new object[] {operation, state});
        }


        /// <summary>
        /// Two-argument form reading Exception_WrongType2, with expectedType as {0} and actualType
        /// as {1}, so these positions differ from the three-argument overload where {0} is the
        /// column.
        /// </summary>
        public static String Exception_WrongType(String expectedType, String actualType) 
        {
            return Keys.GetString(Keys.Exception_WrongType2, new object[] {expectedType, actualType});
        }


        /// <summary>
        /// operandType fills {0}.
        /// </summary>
        public static String IncorrectValueTypeOperand(string operandType) 
        {
            return Keys.GetString(Keys.IncorrectValueTypeOperand, new object[] {operandType});
        }


        /// <summary>
        /// missingAttrName fills {0}.
        /// </summary>
        public static String MissingPrimaryKeyColumn(String missingAttrName) 
        {
            return Keys.GetString(Keys.MissingPrimaryKeyColumn, new object[] {missingAttrName});
        }


        /// <summary>
        /// operatorName fills {0}; like every formatted accessor, it builds a fresh array, so the
        /// args passed to GetString are never null.
        /// </summary>
        public static String UnsupportedPredicateOperator(string operatorName) 
        {
            return Keys.GetString(Keys.UnsupportedPredicateOperator, new object[] {operatorName});
        }

    #endregion
    }
    #endregion
}
