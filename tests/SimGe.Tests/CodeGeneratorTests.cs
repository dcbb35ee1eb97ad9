/*
 * Drives the code generator end to end on the hand-built car model. One test checks which files a
 * successful generation yields, in which order, and key lines of their source, and then that
 * CCodeGroupVM mirrors them. The other checks that an output folder that cannot be created makes
 * Generate report failure and leave no files.
 */
using System.IO;
using System.Linq;
using SimGe.CodeGenerator;
using SimGe.Fam;
using SimGe.Project;
using SimGe.ViewModel;
using Xunit;

namespace SimGe.Tests
{
    public class CodeGeneratorTests
    {
        [Fact]
        public void GenerateWritesManagerFederateSomAndOneFilePerClass()
        {
            ProjectSettings settings = new ProjectSettings();
            settings.CodeGenSettings.NameSpace = "Traffic";
            settings.CodeGenSettings.ProjectName = "Tank";
            // A new, uniquely named temporary folder, so the run does not meet files left by
            // earlier runs.
            settings.CodeGenSettings.Path = Directory.CreateTempSubdirectory().FullName;
            CCodeGeneratorManager manager = new CCodeGeneratorManager(settings);
            CFederateApplication federate = new CFederateApplication { Name = "Tank", Som = ModelBuilder.CarModel() };

            Assert.True(manager.Generate(new CFederation { FedExecName = "City" }, federate));

            // The exact list also shows that the roots HLAobjectRoot and HLAinteractionRoot get no
            // file of their own; only Car and Fire do.
            Assert.Equal(new[] { "SimulationManager.cs", "Tank_Generated.cs", "FederateSom.cs", "CarOC.cs", "FireIC.cs" },
                         manager.CodeFiles.Select(f => f.FileName));
            string som = manager.CodeFiles[2].SourceCode;
            // Types are qualified by the NameSpace setting plus .Som, and the class name adds a C
            // before the file's base name.
            Assert.Contains("public Traffic.Som.CCarOC CarOC;", som);
            Assert.Contains("FireIC = new Traffic.Som.CFireIC();", som);
            string car = manager.CodeFiles[3].SourceCode;
            Assert.Contains("public class CCarOC : RACoN.RTILayer.CHlaObjectClass", car);
            Assert.Contains("this.ClassName = \"ObjectRoot.Car\";", car);
            Assert.Contains("Speed = new RACoN.RTILayer.CHlaObjectAttribute(\"Speed\", RACoN.RTILayer.PSKind.PublishSubscribe);", car);
            string fire = manager.CodeFiles[4].SourceCode;
            Assert.Contains("this.ClassName = \"InteractionRoot.Fire\";", fire);
            Assert.Contains("this.ClassPS = RACoN.RTILayer.PSKind.Publish;", fire);
            Assert.Contains("Power = new RACoN.RTILayer.CHlaInteractionParameter(\"Power\");", fire);
            Assert.Contains("federation.FederationExecutionName = \"City\";", manager.CodeFiles[0].SourceCode);

            // CCodeGroupVM copies DisplayName when it is constructed, so DisplayName must be set
            // first.
            manager.DisplayName = federate.Name;
            CCodeGroupVM group = new CCodeGroupVM(manager);
            Assert.Equal("Tank", group.DisplayName);
            Assert.Equal(manager.CodeFiles.Select(f => f.SourceCode), group.CodeFiles.Select(f => f.SourceCode));
        }

        [Fact]
        public void GenerateFailsWhenTheOutputFolderCannotBeCreated()
        {
            ProjectSettings settings = new ProjectSettings();
            // GetTempFileName creates a file, so a folder beneath it cannot be created.
            settings.CodeGenSettings.Path = Path.Combine(Path.GetTempFileName(), "Tank");
            CCodeGeneratorManager manager = new CCodeGeneratorManager(settings);
            CFederateApplication federate = new CFederateApplication { Name = "Tank", Som = ModelBuilder.CarModel() };

            Assert.False(manager.Generate(new CFederation { FedExecName = "City" }, federate));
            Assert.Empty(manager.CodeFiles);
        }
    }
}
