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

        [Fact]
        public void NegativeStartAndStop_MatchTheData()
        {
            using (LasFiles files = new LasFiles())
            {
                string text = LasFiles.Version20(false).Replace("1670.000 : START", "-10.000 : START").Replace("1669.500 : STOP", "-9.500 : STOP").Replace("-0.1250  : STEP", "0.2500  : STEP");
                text = text.Substring(0, text.IndexOf("~A")) + "~A  DEPTH     DT       RHOB     NPHI\n -10.000 1 2 3\n -9.750 1 2 3\n -9.500 1 2 3\n";
                ValidationResult result;
                Assert.True(new LasValidator().ValidateFile(files.Write("negative.las", text), true, out result));
                Assert.True(result.IsSuccessful);
            }
        }

        /// <summary>
        /// One validator checks one file after another, each on its own: section positions and the
        /// data-section check start afresh, and an action removed from its group is not run.
        /// </summary>
        [Fact]
        public void SameValidator_ValidatesEachFileOnItsOwn()
        {
            using (LasFiles files = new LasFiles())
            {
                LasValidator validator = new LasValidator();
                ValidationResult result;
                string text = LasFiles.Version20(false);
                Assert.True(validator.ValidateFile(files.Write("first.las", text), true, out result));

                // A longer header moves the data section further into the file.
                string longer = text.Replace("~PARAMETER INFORMATION\n", "~PARAMETER INFORMATION\n MUD .      WATER BASED : MUD TYPE\n RUN .      1 : RUN NUMBER\n");
                Assert.True(validator.ValidateFile(files.Write("longer.las", longer), true, out result));

                Assert.False(validator.ValidateFile(files.Write("nodata.las", text.Substring(0, text.IndexOf("~A"))), true, out result));
                Assert.False(result.ValidationActions.Single(action => action.ActionId == 604).Status);

                validator.RemoveValidationAction(610);
                validator.ValidateFile(files.PathOf("first.las"), true, out result);
                Assert.DoesNotContain(result.ValidationActions, action => action.ActionId == 610);
            }
        }
    }
}
