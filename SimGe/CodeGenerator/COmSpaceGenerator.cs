/*
 * Generates the source of a routing-space class from a COmtRoutingSpace and saves it. The class
 * extends RACoN.ObjectModel.CRoutingSpace, passes the space name to its base constructor and holds
 * one private CDimension field per dimension. The Dimensions sequence is walked twice: once for
 * the field declarations and once in the constructor to create each dimension and add it to
 * Dimensions. Regions and extents are not generated; only sample comments are written for them.
 */
using System;

using SimGe.ObjectModel;

namespace SimGe.CodeGenerator
{
    public class COmSpaceGenerator : CCodeGenerator
    {
        private string className;
        private string summary;
        private string fileName;

        public COmSpaceGenerator(CodeGeneratorSettings settings)
            : base(settings)
        {
            // Routing-space classes share the Som sub-namespace with the object-model classes.
            nameSpace = settings.NameSpace + ".Som";
        }

        /// <summary>
        /// Writes "C&lt;Name&gt;Space" to "&lt;Name&gt;Space.cs"; any exception, including one from
        /// Save, reaches the caller.
        /// </summary>
        public CCodeFile Generate(COmtRoutingSpace node)
        {
            // A space named Geo yields class CGeoSpace, written to GeoSpace.cs.
            className = "C" + node.Name + "Space";
            fileName = node.Name + "Space.cs";

            try
            {
                CCodeFile file = new CCodeFile(fileName);

                summary = @"/// <summary>" + Environment.NewLine +
                          @"/// This class is extended from the routing space model of RACoN API" + Environment.NewLine +
                          @"/// </summary>";

                generateHeader(className, summary);
                generateUsingStatements();
                writer.WriteLine();
                writer.WriteLine(@"namespace " + nameSpace);
                writer.OpenBracket();
                generateClass(node);
                writer.CloseBracket();
                // Saving happens before SourceCode is copied, so a failed write returns no file
                // even though the text was built.
                Save(file.FileName);

                file.SourceCode = writer.ToString();
                return file;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void generateClass(COmtRoutingSpace node)
        {
            writer.WriteLine(@"public class " + className + " : RACoN.ObjectModel.CRoutingSpace");
            writer.OpenBracket();

            writer.StartRegion("Declarations");
            generateDeclarations(node);
            writer.EndRegion("Declarations");
            writer.WriteLine();
            writer.StartRegion("Constructor");
            generateConstructor(node);
            writer.EndRegion("Constructor");
            writer.CloseBracket();
        }

        private void generateDeclarations(COmtRoutingSpace root)
        {
            writer.Comment("Dimensions");
            foreach (COmtDimension dim in root.Dimensions)
            {
                // Dimension names are used as field identifiers exactly as given, and each field
                // is created once per dimension in generateDefinitions.
                writer.WriteLine(@"private RACoN.ObjectModel.CDimension " + dim.Name + ";");
            }

            // These samples are written as comments, so regions and extents have to be added by
            // hand in the generated file.
            writer.Comment("Regions - Manually declare regions such as:");
            writer.Comment("public RACoN.RTILayer.CHlaRegion Oda1Region;");

            writer.Comment("Region Extents - Manually declare region extents such as:");
            writer.Comment("public private RACoN.RTILayer.CHlaExtent exOd1;");
        }

        private void generateConstructor(COmtRoutingSpace node)
        {
            // The space name is passed to the base constructor as a string literal, for example
            // base("Geo").
            writer.WriteLine(@"public " + className + "() : base(\"" + node.Name + "\")");
            writer.OpenBracket();
            writer.Comment("Create Dimensions");
            generateDefinitions(node);
            writer.CloseBracket();
        }

        private void generateDefinitions(COmtRoutingSpace root)
        {
            foreach (COmtDimension dim in root.Dimensions)
            {
                // Passing this ties each dimension to the space being constructed; a dimension X
                // yields X = new RACoN.ObjectModel.CDimension("X", this); and then
                // this.Dimensions.Add(X);.
                writer.WriteLine(@dim.Name + " = new RACoN.ObjectModel.CDimension(\"" + dim.Name + @"""" + @", this);");
                writer.WriteLine(@"this.Dimensions.Add(" + dim.Name + @");");
            }
        }
    }
}
