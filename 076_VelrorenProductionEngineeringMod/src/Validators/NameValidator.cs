using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    /// <summary>
    /// Class to validate element name.
    /// </summary>
    public static class NameValidator
    {
        /// <summary>
        /// Set of invalid characters for General model.
        /// </summary>
        private static readonly Lazy<HashSet<char>> TheValidDictionaryCharacters = new(GetInvalidCharacters);

        /// <summary>
        /// Set of invalid characters specific for UI.
        /// </summary>
        private static readonly Lazy<HashSet<char>> TheValidDictionaryCharactersUI = new(GetInvalidCharactersUI);

        /// <summary>
        /// Builds a set of invalid special characters for General Model.
        /// </summary>
        private static HashSet<char> GetInvalidCharacters()
        {
            var theInvalidCharacters = GetInvalidCharactersUI();

            //invalid file system characters.
            theInvalidCharacters.UnionWith(Path.GetInvalidPathChars());
            theInvalidCharacters.UnionWith(Path.GetInvalidFileNameChars());

            return theInvalidCharacters;
        }

        /// <summary>
        /// Builds a set of invalid special characters for UI.
        /// </summary>
        private static HashSet<char> GetInvalidCharactersUI()
        {
            HashSet<char> theInvalidCharacters = new()
            {   
                '\'',
                ';',
                '*',
                ','
            };

            return theInvalidCharacters;
        }

        /// <summary>
        /// Checks whether a string is valid against validation criteria.
        /// </summary>
        /// <param name="name">String to be evaluated.</param>
        /// <param name="lazyInvalidCharacters">Hash set of invalid characters.</param>
        /// <returns>True if criteria is not met, else false.</returns>
        private static bool IsNameInvalid(string name, Lazy<HashSet<char>> lazyInvalidCharacters)
        {
            if (name == null) { return false; }

            if (name.StartsWith(AdvancedWellPathSyntax.Separator, true, CultureInfo.InvariantCulture) || name.EndsWith(AdvancedWellPathSyntax.Separator, true, CultureInfo.InvariantCulture))
            {
                return true;
            }

            return name.Any(x => char.IsControl(x) || lazyInvalidCharacters.Value.Contains(x));
        }

        /// <summary>
        /// Checks whether a name is valid against validation criteria. The criteria checks
        /// for some invalid or special character like escape, tab, new line etc.
        /// </summary>
        /// <param name="name">String to be evaluated.</param>
        /// <returns>True if criteria is not met else false.</returns>
        public static bool IsNameInvalid(string name) => IsNameInvalid(name, TheValidDictionaryCharacters);

        /// <summary>
        /// Returns true if name contains special characters not allowed in the UI.
        /// </summary>
        public static bool IsNameInvalidForUI(string name) => IsNameInvalid(name, TheValidDictionaryCharactersUI);

        /// <summary>
        /// Validates the name of a model element to not use any control characters.
        /// </summary>
        /// <param name="namedItem">Element whose name has to be validated.</param>
        /// <param name="rootItem">Root item of the element.</param>
        public static IEnumerable<ValidationIssue> ValidateName(this NamedItem namedItem, IValidation rootItem)
        {
            if (NameValidator.IsNameInvalid(namedItem.Name))
            {
                var path = namedItem.GetValidationPath();
                if (path == null) yield break;
                var cloneNameIssue = new ValidationIssue(path, rootItem, CoreResourceStrings.Validation_Path_NodeProperty_NameProperty, namedItem, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameCannotContainSpecialcharacter);
                yield return cloneNameIssue;
            }
        }
    }
}
