/*
 * Turns one object-model node, either an object class or an interaction class, into the source of
 * a C# class and saves it. Generate first sets the class name, base class and file name from the
 * node type. It then writes the header, the using lines and the namespace. generateClass then
 * emits a Declarations region with one public field per attribute or parameter child, and a
 * Constructor region that sets ClassName and ClassPS and creates and registers each field. Because
 * className and superClass share the C<Name>OC and C<Name>IC naming, a parent's generated class
 * matches the base its children name.
 */
using System;

using SimGe.ObjectModel;

namespace SimGe.CodeGenerator
{
    public class COmClassGenerator : CCodeGenerator
    {
        private string className;
        private string summary;
        private string superClass;
        private string fileName;

        public COmClassGenerator(CodeGeneratorSettings settings)
            : base(settings)
        {
            // Generated classes live in a Som sub-namespace, and superClass refers to a parent's
            // generated class through this same value.
            nameSpace = settings.NameSpace + ".Som";
        }

        public CCodeFile Generate(COmtElement node)
        {
            // Other node types match neither case, so className, superClass and fileName keep the
            // values from an earlier call or stay null.
            switch (node.NodeType)
            {
                case OmtNodeTypes.objectClass:
                    // A node named Car gives class CCarOC in file CarOC.cs; a parent named Vehicle
                    // makes its base <namespace>.CVehicleOC.
                    className = @"C" + node.Name + "OC";
                    // Only direct children of the HLA root extend the RACoN class; deeper classes
                    // extend the generated class of their parent.
                    superClass = (node.Parent.Name == "HLAobjectRoot" 
                                 ? "RACoN.RTILayer.CHlaObjectClass" : nameSpace + ".C" + node.Parent.Name + "OC");
                    fileName = node.Name + "OC.cs";
                    break;
                case OmtNodeTypes.interactionClass:
                    className = @"C" + node.Name + "IC";
                    superClass = (node.Parent.Name == "HLAinteractionRoot" 
                                 ? "RACoN.RTILayer.CHlaInteractionClass" : nameSpace + ".C" + node.Parent.Name + "IC");
                    fileName = node.Name + "IC.cs";
                    break;
            }

            try
            {
                CCodeFile file = new CCodeFile(fileName);

                summary =   @"/// <summary>" + Environment.NewLine +
                            @"/// This class is extended from the object model of RACoN API" + Environment.NewLine +
                            @"/// </summary>";

                generateHeader(className, summary);
                generateUsingStatements();

                writer.WriteLine();
                writer.WriteLine(@"namespace " + nameSpace);
                writer.OpenBracket();

                generateClass(node);
                writer.CloseBracket();
                // The file is written before SourceCode is copied, so if saving throws, no
                // CCodeFile is returned.
                Save(file.FileName);

                file.SourceCode = writer.ToString();
                return file;
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception and stack trace, so callers see the
                // failure exactly as raised.
                throw;
            }
        }

        private void generateClass(COmtElement node)
        {
            writer.WriteLine(@"public class " + className + " : " + superClass);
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

        /// <summary>
        /// Only direct children are scanned; child nodes of any other type, such as nested
        /// subclasses, fall through the switch and emit nothing.
        /// </summary>
        private void generateDeclarations(COmtElement root)
        {
            foreach (COmtElement node in root.Children)
            {
                switch (node.NodeType)
                {
                    case OmtNodeTypes.attribute:
                        // HLAprivilegeToDeleteObject is skipped both here and in
                        // generateDefinitions, so every declared field is also created.
                        if (node.Name != "HLAprivilegeToDeleteObject")
                        {
                            writer.WriteLine(@"public RACoN.RTILayer.CHlaObjectAttribute " + node.Name + ";");
                        }
                        break;
                    case OmtNodeTypes.parameter:
                        writer.WriteLine(@"public RACoN.RTILayer.CHlaInteractionParameter " + node.Name + ";");
                        break;
                }
            }
        }

        private void generateConstructor(COmtElement node)
        {
            writer.WriteLine("public " + className + "() : base()");
            writer.OpenBracket();
            writer.Comment("Initialize Class Properties");
            // FullyQualifiedNameHLA13 and PS come from the concrete node type; if the node is not
            // that type, the as-cast yields null and the member access throws.
            if (node.NodeType == OmtNodeTypes.objectClass)
            {
                // The name goes into a string literal as it stands, and PS becomes a PSKind member
                // name, so both must already be valid in those positions.
                writer.WriteLine(@"this.ClassName = """ + (node as COmtOC).FullyQualifiedNameHLA13 + @""";");
                writer.WriteLine(@"this.ClassPS = RACoN.RTILayer.PSKind." + (node as COmtOC).PS + ";");
                writer.WriteLine();
                writer.Comment("Create Attributes");
            }
            else if (node.NodeType == OmtNodeTypes.interactionClass)
            {
                writer.WriteLine(@"this.ClassName = """ + (node as COmtIC).FullyQualifiedNameHLA13 + @""";");
                writer.WriteLine(@"this.ClassPS = RACoN.RTILayer.PSKind." + (node as COmtIC).PS + ";");
                writer.WriteLine();
                writer.Comment("Create Parameters");
            }
            generateDefinitions(node);
            writer.CloseBracket();
        }

        private void generateDefinitions(COmtElement root)
        {
            foreach (COmtElement node in root.Children)
            {
                switch (node.NodeType)
                {
                    case OmtNodeTypes.attribute:
                        // The direct cast throws if an attribute-typed node is not a
                        // COmtAttribute.
                        COmtAttribute attr = (COmtAttribute)node;
                        if (attr.Name != "HLAprivilegeToDeleteObject")
                        {
                            writer.Comment(attr.Name);
                            // For an attribute Speed this emits Speed = new
                            // RACoN.RTILayer.CHlaObjectAttribute("Speed",
                            // RACoN.RTILayer.PSKind.<PS>); and the next line adds it to
                            // Attributes.
                            writer.WriteLine(attr.Name + @" = new RACoN.RTILayer.CHlaObjectAttribute(""" +
                                                          attr.Name + @"""" + @", RACoN.RTILayer.PSKind." +
                                                          attr.PS + ");");
                            writer.WriteLine(@"this.Attributes.Add(" + attr.Name + @");");
                        }
                        break;
                    case OmtNodeTypes.parameter:
                        COmtParameter para = (COmtParameter)node;
                        writer.Comment(para.Name);
                        // Parameters get only a name, with no PS argument as attributes have.
                        writer.WriteLine(para.Name + @" = new RACoN.RTILayer.CHlaInteractionParameter(""" + para.Name + @""");");
                        writer.WriteLine(@"this.Parameters.Add(" + para.Name + @");");
                        break;
                }
            }
        }
    }
}
