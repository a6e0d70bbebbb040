using System.IO;
using System.Linq;
using Xunit;

namespace Velroren.Petrel.Log.IO.Las.Tests
{
    public class LasValidatorTests
    {
        private const string Version30 =
            "~Version\n" +
            "VERS.   3.0 : CWLS LOG ASCII STANDARD - VERSION 3.0\n" +
            "WRAP.    NO : ONE LINE PER DEPTH STEP\n" +
            "DLM . COMMA : DELIMITING CHARACTER\n" +
            "~Well\n" +
            "STRT .M  1670.000 : First Index Value\n" +
            "STOP .M  1669.750 : Last Index Value\n" +
            "STEP .M  -0.125   : Step\n" +
            "NULL .   {0}  : Null Value\n" +
            "~Log_Definition\n" +
            "DEPT .M    : Depth {{F}}\n" +
            "GR   .GAPI : Gamma Ray {{F}}\n" +
            "~Log_Data | Log_Definition\n" +
            "1670.000,N/A\n" +
            "1669.875,45.5\n" +
            "1669.750,60.25\n";

        private static ValidationAction Validate(string path, int actionId, out bool valid)
        {
            ValidationResult result;
            valid = new LasValidator().ValidateFile(path, true, out result);
            return result.ValidationActions.Single(action => action.ActionId == actionId);
        }

        [Fact]
        public void Version20File_Passes()
        {
            using (LasFiles files = new LasFiles())
            {
                ValidationResult result;
                Assert.True(new LasValidator().ValidateFile(files.Write("plain.las", LasFiles.Version20(false)), true, out result));
                Assert.True(result.IsSuccessful);
                Assert.Contains(result.ValidationActions, action => action.ActionId == 610 && action.Description.Length > 0);
            }
        }

        [Fact]
        public void FileWithoutVersionSection_IsRefused()
        {
            using (LasFiles files = new LasFiles())
            {
                string text = LasFiles.Version20(false);
                string path = files.Write("nover.las", text.Substring(text.IndexOf("~WELL")));
                InvalidDataException error = Assert.Throws<InvalidDataException>(() => Validate(path, 0, out _));
                Assert.Equal("The file has no ~VERSION section.", error.Message);
            }
        }

        /// <summary>
        /// The format check looks at the first data line: a value that fits neither the curve's
        /// format nor the NULL value fails it.
        /// </summary>
        [Fact]
        public void ValueOtherThanTheNullValue_FailsTheFormatCheck()
        {
            using (LasFiles files = new LasFiles())
            {
                bool valid;
                ValidationAction format = Validate(files.Write("wrongnull.las", string.Format(Version30, "-999.25")), 610, out valid);
                Assert.False(valid);
                Assert.False(format.Status);
                Assert.Equal("The value N/A does not match the data type F.", format.ErrorMessage);

                // The same text passes once it is the file's NULL value.
                format = Validate(files.Write("rightnull.las", string.Format(Version30, "N/A")), 610, out valid);
                Assert.True(format.Status);
            }
        }
    }
}
