/*
 * Round-trips project settings and federation application files through their XML serializers and
 * checks that the values come back. The settings test writes the serializer's text as UTF-16,
 * reads it back, then moves the home folder to show that the ObjectModel, SourceCode and Resources
 * folders are derived from it unless one was set explicitly. The FAM test writes and reads through
 * the data contract serializer's file methods.
 */
using System.IO;
using System.Text;
using SimGe.Fam;
using SimGe.Helpers;
using SimGe.Project;
using Xunit;

namespace SimGe.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Each call makes a new temporary subdirectory, so no two tests share or overwrite the
        /// same file.
        /// </summary>
        static string TempFile()
        {
            return Path.Combine(Directory.CreateTempSubdirectory().FullName, "file.xml");
        }

        [Fact]
        public void ProjectSettingsComeBackFromTheUtf16ProjectFileWithFoldersFollowingTheHome()
        {
            ProjectSettings settings = new ProjectSettings { ProjectName = "Demo", ProjectHomeFolder = @"C:\Work\Demo" };
            settings.CodeGenSettings.NameSpace = "DemoSpace";
            string file = TempFile();
            // CProject.Save writes the serializer's text as UTF-16.
            File.WriteAllText(file, CSerializer.ObjectToXml(settings), Encoding.Unicode);

            // The reader must handle the UTF-16 text written above, because it is given only the
            // path.
            ProjectSettings loaded = CSerializer.XmlToObject<ProjectSettings>(file);
            Assert.Equal("Demo", loaded.ProjectName);
            Assert.Equal("DemoSpace", loaded.CodeGenSettings.NameSpace);
            // The derived folders are built from whatever home is set after loading. For example,
            // D:\Moved\Demo gives D:\Moved\Demo\ObjectModel.
            loaded.ProjectHomeFolder = @"D:\Moved\Demo";
            Assert.Equal(@"D:\Moved\Demo\ObjectModel", loaded.FomFolder);
            Assert.Equal(@"D:\Moved\Demo\SourceCode", loaded.SourceCodeFolder);
            Assert.Equal(@"D:\Moved\Demo\Resources", loaded.ResourcesFolder);

            // A chosen source code folder is kept, and no longer follows the home folder.
            loaded.SourceCodeFolder = @"E:\Code";
            // The settings are saved again so that the explicitly chosen source folder goes
            // through serialization.
            File.WriteAllText(file, CSerializer.ObjectToXml(loaded), Encoding.Unicode);
            ProjectSettings reloaded = CSerializer.XmlToObject<ProjectSettings>(file);
            // Moving the home a second time must leave the stored E:\Code untouched.
            reloaded.ProjectHomeFolder = @"F:\Demo";
            Assert.Equal(@"E:\Code", reloaded.SourceCodeFolder);
        }

        [Fact]
        public void FamFileKeepsFederationAndFederateApplications()
        {
            CFam fam = new CFam();
            fam.FedExec.FedExecName = "City";
            fam.FedExec.FomId = 3;
            fam.FederateApplications.Add(new CFederateApplication { Name = "Tank", SomId = 4 });
            string file = TempFile();

            CDataContractSerializer.FamToXml(fam, file);
            CFam loaded = CDataContractSerializer.XmlToFam(file);

            Assert.Equal("City", loaded.FedExec.FedExecName);
            Assert.Equal(3, loaded.FedExec.FomId);
            // Assert.Single fails unless exactly one federate application came back, and it
            // returns that application.
            Assert.Equal("Tank", Assert.Single(loaded.FederateApplications).Name);
            Assert.Equal(4, loaded.FederateApplications[0].SomId);
        }
    }
}
