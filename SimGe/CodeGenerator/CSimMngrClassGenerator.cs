/*
 * Generates the simulation manager class, which ties a federation execution to the
 * application-specific federate, and saves it under the file name from settings. The class name,
 * federate class name and file name all come from settings. The federation execution name and FDD
 * file name come from the given CFederation. The emitted constructor creates the
 * CFederationExecution, sets its name and FDD path, and then creates the federate.
 */
using System;

using SimGe.Fam;

namespace SimGe.CodeGenerator
{
    public class CSimMngrClassGenerator : CCodeGenerator
    {
        public CSimMngrClassGenerator(CodeGeneratorSettings _settings)
            : base(_settings)
        {
        }

        /// <summary>
        /// File and class names come from settings; any failure while building or saving reaches
        /// the caller.
        /// </summary>
        public CCodeFile Generate(CFederation fedStructure)
        {
            try
            {
                CCodeFile file = new CCodeFile(settings.SimMngFileName);

                string summary =    @"/// <summary>" + Environment.NewLine +
                                    @"/// The Simulation Manager manages the (multiple) federation execution(s) and the (multiple instances of) joined federate(s)." + Environment.NewLine +
                                    @"/// </summary>";
                generateHeader(settings.SimMngClassName, summary);

                // Generate 'Using' Statements
                generateUsingStatements();

                // Unlike the object-model generators, this class goes into the root namespace from
                // settings, not the Som sub-namespace.
                writer.WriteLine(@"namespace " + settings.NameSpace);
                writer.OpenBracket();

                writer.WriteLine(@"public class " + settings.SimMngClassName);
                writer.OpenBracket();

                writer.StartRegion("Declarations");
                writer.Comment("HLA Part (Communication Layer)");
                writer.Comment("Federation Execution");
                writer.WriteLine(@"public RACoN.Federation.CFederationExecution federation;");
                writer.Comment("Application-specific Federate");
                // The field type is the federate class name from settings, written as given.
                writer.WriteLine(@"public " + settings.FederateClassName + " federate;");
                writer.EndRegion("Declarations");

                writer.WriteLine();

                writer.StartRegion("Constructor");
                generateConstructor(fedStructure);
                writer.EndRegion("Constructor");

                writer.WriteLine();
                writer.CloseBracket();    // class
                writer.CloseBracket();    // namespace

                // By this point the writer text includes both closing brackets, so the saved file
                // is complete.
                Save(file.FileName);

                file.SourceCode = writer.ToString();
                return file;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void generateConstructor(CFederation fedStructure)
        {
            writer.WriteLine(@"public " + settings.SimMngClassName + @"()");
            writer.OpenBracket();

            writer.Comment("Initialize the federation execution");
            writer.WriteLine(@"federation = new RACoN.Federation.CFederationExecution();");
            // FedExecName goes into a plain string literal; for a new CFederation it reads
            // TestFederation.
            writer.WriteLine(@"federation.FederationExecutionName = " + "\"" + fedStructure.FedExecName + "\";");
            // Emits the verbatim path @".\<Fom>.fed", relative to the working directory; with no FOM
            // set, FddName is empty and the path becomes just @".\".
            writer.WriteLine(@"federation.FDD = @" + @"""" + @".\" + fedStructure.FddName + @"""" + ";");

            writer.Comment("Initialize the application-specific federate");
            // The generated project needs a federate class with this name and a public
            // parameterless constructor for this line to compile.
            writer.WriteLine(@"federate = new " + settings.FederateClassName + "();");

            writer.CloseBracket();    // constructor
        }
    }
}
