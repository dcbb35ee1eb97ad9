/*
 * Exercises the view models and settings objects without a user interface. It covers the
 * recent-projects list across saving and loading the options file, the error strings that project
 * settings report, the text of the object model report, and how the FAM editor keeps its model in
 * step with the chosen FOM and SOM. The options test points the application data folder at an
 * empty temporary directory and restores the previous value afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using SimGe.Fam;
using SimGe.ObjectModel;
using SimGe.Project;
using SimGe.Properties;
using SimGe.ViewModel;
using Xunit;

namespace SimGe.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void RecentProjectsListKeepsLatestFirstOnceEachAcrossSaveAndLoad()
        {
            // The options file lies under the user's application data folder, which is
            // XDG_CONFIG_HOME on Linux.
            string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // With an empty directory there is no options file yet, so Load starts from an empty
            // list.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
            try
            {
                COptions options = new COptions();
                options.Load();
                Assert.Empty(options.Mru);
                // Traced: A, B and C give C, B, A. Inserting A again moves it to the front instead
                // of adding a copy, giving A, C, B. Removing B leaves A, C.
                options.Mru.InsertFile(@"C:\A\A.sgp");
                options.Mru.InsertFile(@"C:\B\B.sgp");
                options.Mru.InsertFile(@"C:\C\C.sgp");
                options.Mru.InsertFile(@"C:\A\A.sgp");
                options.Mru.RemoveFile(@"C:\B\B.sgp");
                Assert.Equal(new[] { @"C:\A\A.sgp", @"C:\C\C.sgp" }, options.Mru);
                options.Save();

                COptions loaded = new COptions();
                loaded.Load();
                Assert.Equal(new[] { @"C:\A\A.sgp", @"C:\C\C.sgp" }, loaded.Mru);
            }
            finally
            {
                // The variable is restored even if an assertion fails, so later tests see the
                // original folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            }
        }

        [Fact]
        public void ProjectSettingsReportAMissingNameAndABadNamespace()
        {
            ProjectSettings settings = new ProjectSettings();
            settings.CodeGenSettings.NameSpace = "Traffic";
            Assert.Null(settings.Error);

            // A name made only of whitespace counts as missing, and a namespace containing a dot
            // is rejected.
            settings.ProjectName = " ";
            settings.CodeGenSettings.NameSpace = "Traffic.Som";
            Assert.Equal(Strings.Err_Project_FileNameMissing, settings["ProjectName"]);
            Assert.Equal(Strings.ValidationError11, settings["Namespace"]);
            // Error joins the per-property messages with a comma, the name message first and then
            // the namespace message.
            Assert.Equal(Strings.Err_Project_FileNameMissing + ", " + Strings.ValidationError11, settings.Error);

            settings.CodeGenSettings.NameSpace = null;
            // A null namespace gives a different message from a malformed one.
            Assert.Equal(Strings.ValidationError1, settings["Namespace"]);
        }

        [Fact]
        public void ReportListsIdentificationClassesPropertiesAndDataTypes()
        {
            CReportVM report = new CReportVM(ModelBuilder.CarModel());
            // Report holds no content until RefreshReport builds it from the model.
            report.RefreshReport();

            Assert.Contains("  Name: Traffic", report.Report);
            // Each nesting level is indented two more spaces. The line breaks are swapped for
            // Environment.NewLine so the expected text matches on every platform.
            Assert.Contains("  HLAobjectRoot (Neither)\r\n    Car (PublishSubscribe)\r\n      attribute Speed: Integer, Static, HLAreliable, Receive".Replace("\r\n", Environment.NewLine), report.Report);
            Assert.Contains("    Fire (Publish)" + Environment.NewLine + "      parameter Power: Integer", report.Report);
            Assert.Contains("  simple Integer: HLAinteger32BE", report.Report);
        }

        [Fact]
        public void FamEditorKeepsFomIdInStepAndAddsAndRemovesFederateApplications()
        {
            // The object model's constructor reads the MIM through WPF; the editor only needs its FOMs.
            SmgOm om = (SmgOm)RuntimeHelpers.GetUninitializedObject(typeof(SmgOm));
            COmt fom = ModelBuilder.CarModel();
            fom.OmId = 7;
            om.Foms = new ObservableCollection<COmt> { fom };
            CFam fam = new CFam();
            CFamVM famVM = new CFamVM(fam, om);

            // Choosing the FOM copies its OmId into the federation execution's FomId.
            famVM.Fom = fom;
            Assert.Equal(7, fam.FedExec.FomId);

            famVM.AddFederateApplication.Execute(null);
            CFdAppVM fdApp = Assert.Single(famVM.FederateApplications);
            // The view model wraps the same federate application object it added to the model, not
            // a copy.
            Assert.Same(fdApp.Federate, Assert.Single(fam.FederateApplications));
            fdApp.Som = fom;
            // Choosing a SOM copies its OmId into SomId, in the same way as for the FOM.
            Assert.Equal(7, fam.FederateApplications[0].SomId);
            fdApp.Som = null;
            Assert.Null(fam.FederateApplications[0].Som);

            // Closing an application removes it from both the view model list and the model list.
            fdApp.Close.Execute(null);
            Assert.Empty(famVM.FederateApplications);
            Assert.Empty(fam.FederateApplications);
        }
    }
}
