using System;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Catalog.SurveyDataImport;
using Xunit;

namespace Velroren.Production.Engineering.Views.Tests
{
    /// <summary>
    /// The desktop's start as far as the survey import needs it (063's App): the base system, the
    /// database service, then the Ocean unit services through UiModuleInitializer (no modules).
    /// </summary>
    public sealed class DesktopStart : IDisposable
    {
        public DesktopStart()
        {
            UiModuleInitializer.NoEsriNeeded = true;
            UiModuleInitializer.GetModuleNamesFunc = () => Enumerable.Empty<string>();
            Assert.Empty(NuSystem.SetupBase(new ZeelandSystemFactory(), new PipesimSystemFactory(), out _));
            DatabaseSelector.StartDatabaseService();
            UiModuleInitializer.Instance.Startup(false);
        }

        public void Dispose()
        {
            UiModuleInitializer.Instance.ShutDown();
            UiModuleInitializer.GetModuleNamesFunc = null;
            NuSystem.Teardown();
        }
    }

    /// <summary>
    /// The survey catalog's LAS import (SurveyDataListViewModel.ImportedEntity hands the chosen
    /// file to SurveyDataImportController), over 042's LAS reader and the unit catalog. Depths
    /// without a unit are taken as metres.
    /// </summary>
    [Collection("NuSystem")]
    public class SurveyDataImportTests : IClassFixture<DesktopStart>, IDisposable
    {
        private const string Header =
            "~VERSION INFORMATION\n" +
            " VERS.             {0} : CWLS LOG ASCII STANDARD\n" +
            " WRAP.             NO  : ONE LINE PER DEPTH STEP\n" +
            "~WELL INFORMATION\n" +
            " STRT.{1}      {2} : START DEPTH\n" +
            " STOP.          {3} : STOP DEPTH\n" +
            "{4}" +
            " NULL.         -999.25 : NULL VALUE\n" +
            " WELL.          Well-7 : WELL\n" +
            " DATE.      2024-03-05 : LOG DATE\n" +
            "~CURVE INFORMATION\n";

        private const string Step = " STEP.            {0} : STEP\n";

        private const string Curves =
            " DEPT.                  : DEPTH\n" +
            " WPRE.{0}               : PRESSURE\n" +
            " WTEP.F                 : TEMPERATURE\n" +
            " YW  .%                 : WATER HOLDUP\n" +
            " GR  .API               : GAMMA RAY\n";

        private const string Data =
            "~A  DEPT  WPRE  WTEP  YW  GR\n" +
            " 1000  1500  122  10  80\n" +
            " 1100  -999.25  131  20  81\n" +
            " 1200  1600  140  30  82\n";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "SurveyImport_" + Guid.NewGuid().ToString("N"));

        public SurveyDataImportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(string text)
        {
            var path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".las");
            File.WriteAllText(path, text.Replace("\n", "\r\n"));
            return path;
        }

        private static string Las(string version = "2.0", string startUnit = "", string start = "1000", string stop = "1200",
            string step = "100", string pressureUnit = "psi", string curves = Curves, string data = Data)
        {
            return string.Format(Header, version, startUnit, start, stop, step == null ? string.Empty : string.Format(Step, step))
                + string.Format(curves, pressureUnit) + data;
        }

        private SurveyData Import(string text, out string error)
        {
            return new SurveyDataImportController().Import(Write(text), out error);
        }

        [Fact]
        public void ImportTurnsEachDepthOfALasFileIntoASurveyRowInSiUnits()
        {
            var survey = Import(Las(), out var error);

            Assert.Equal(string.Empty, error);
            Assert.Equal("Well-7", survey.Name);
            Assert.Equal(new DateTime(2024, 3, 5), survey.DateAndTime);
            Assert.Equal("Well", survey.Type);
            // Water holdup was imported, so the survey is three-phase.
            Assert.Equal(SurveyFluidPhaseOptions.ThreePhase, survey.FluidPhase);

            var rows = survey.SurveyProfileDatas.ToList();
            Assert.Equal(new[] { 1000.0, 1100.0, 1200.0 }, rows.Select(row => row.Distance));
            Assert.Equal(1500 * 6894.757293168361, rows[0].Pressure.Value, 3);
            // "F" in the file stands for degF.
            Assert.Equal(323.15, rows[0].Temperature.Value, 6);
            Assert.Equal(0.3, rows[2].WaterHoldup.Value, 9);
            // The file's NULL value gives no number.
            Assert.True(double.IsNaN(rows[1].Pressure.Value));
            // Channels the file lacks stay empty; GR is no survey channel.
            Assert.All(rows, row => Assert.Null(row.OilHoldup));
            Assert.All(rows, row => Assert.Null(row.GasHoldup));
        }

        [Fact]
        public void DepthsInFeetComeOutInMetres()
        {
            // The depth's measurement, Distance, is one of the engine's own (061's unit-class table).
            var survey = Import(Las(startUnit: "ft", curves: Curves.Replace(" DEPT.  ", " DEPT.ft")), out var error);

            Assert.Equal(string.Empty, error);
            Assert.Equal(new[] { 304.8, 335.28, 365.76 }, survey.SurveyProfileDatas.Select(row => Math.Round(row.Distance, 9)));
        }

        [Fact]
        public void ASurveyLoggedUpwardsComesOutTopDown()
        {
            var data = "~A  DEPT  WPRE  WTEP  YW  GR\n 1200  1600  140  30  82\n 1100  1550  131  20  81\n 1000  1500  122  10  80\n";
            var survey = Import(Las(start: "1200", stop: "1000", step: "-100", data: data), out var error);

            Assert.Equal(string.Empty, error);
            var rows = survey.SurveyProfileDatas.ToList();
            Assert.Equal(new[] { 1000.0, 1100.0, 1200.0 }, rows.Select(row => row.Distance));
            Assert.Equal(1500 * 6894.757293168361, rows[0].Pressure.Value, 3);
        }

        [Fact]
        public void ALongSurveyIsReadAcrossTheReadersBuffers()
        {
            // The importer reads 20 frames a buffer.
            var data = "~A  DEPT  WPRE  WTEP  YW  GR\n" + string.Concat(Enumerable.Range(0, 45).Select(i => $" {1000 + 10 * i}  {1500 + i}  122  10  80\n"));
            var survey = Import(Las(stop: "1440", step: "10", data: data), out var error);

            Assert.Equal(string.Empty, error);
            var rows = survey.SurveyProfileDatas.ToList();
            Assert.Equal(Enumerable.Range(0, 45).Select(i => 1000.0 + 10 * i), rows.Select(row => row.Distance));
            Assert.Equal((1500 + 44) * 6894.757293168361, rows[44].Pressure.Value, 3);
        }

        [Fact]
        public void ImportRejectsAFileItCannotTakeAndSaysWhy()
        {
            // The version's message is a hidden string that the resources don't resolve (null here).
            Assert.Null(Import(Las(version: "3.0"), out var error));
            Assert.Equal(CoreStrings.NotSupportedLasFileVersion ?? string.Empty, error);

            // Without STEP the depth units are not looked at.
            Assert.Null(Import(Las(startUnit: "xyz", step: null), out error));
            Assert.Equal(CoreStrings.LasStepMustBeDefined, error);

            Assert.Null(Import(Las(startUnit: "xyz"), out error));
            Assert.Equal(string.Format(CoreStrings.LasInvalidParameterUnit, "xyz", "Start", "STRT") + Environment.NewLine + CoreStrings.LasRefHelpForUnits, error);

            Assert.Null(Import(Las(pressureUnit: "xyz"), out error));
            Assert.Equal(string.Format(CoreStrings.LasInvalidChannelUnit, "xyz", CoreStrings.Pressure + " (WPRE)") + Environment.NewLine + CoreStrings.LasRefHelpForUnits, error);

            // A file without sections is no log (the message is a hidden string as well).
            Assert.Null(Import("not a log\n", out error));
            Assert.Equal(CoreStrings.NotAValidLasFile ?? string.Empty, error);
        }

        [Fact]
        public void ImportNeedsTheDepthAndOneSurveyChannel()
        {
            var curves = " MD  . : DEPTH\n GR  .{0} : GAMMA RAY\n";
            Assert.Null(Import(Las(curves: curves, data: "~A  MD  GR\n 1000  80\n 1100  81\n 1200  82\n"), out var error));

            var lines = error.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(string.Format(CoreStrings.LasDepthChannelMustBeDefined, "DEPT"), lines[0]);
            Assert.Equal(CoreStrings.LasFileCouldNotBeImported, lines[1]);
            Assert.Equal(CoreStrings.LasAtLeastOneDataChannelMustBeDefined, lines[2]);
            // Then the five survey channels by name and code.
            Assert.Equal(8, lines.Length);
            var codes = new[] { "(WPRE),", "(WTEP),", "(YO),", "(YW),", "(YG)." };
            Assert.All(codes.Select((code, i) => (code, line: lines[3 + i])), pair => Assert.EndsWith(pair.code, pair.line));
        }
    }
}
