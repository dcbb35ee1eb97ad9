using System;
using System.Linq;
using SimGe.ObjectModel;
using System.Windows;

namespace SimGe.CodeGenerator
{
  /// <summary>
  /// Writes the object-model class that declares and constructs one field per object class,
  /// interaction class and routing space found in the parse tree.
  /// </summary>
  public class CSomClassGenerator : CCodeGenerator
    {
        public CSomClassGenerator (CodeGeneratorSettings _settings)
            : base (_settings)
        {
            // The object-model classes live in a child namespace, which the federate generator
            // refers to as NameSpace + ".Som".
            nameSpace = _settings.NameSpace + ".Som";
        }

        /// <summary>
        /// The method to generate the C# source code of the SOM class from a SOM instance.
        /// </summary>
        /// <param name="node">The parse tree of the SOM instance</param>
        /// <returns>The generated C# source code</returns>
        public CCodeFile Generate(COmtElement node)
        {
            // Any failure while writing or saving reaches the caller, which reports it.
            try
            {
                //Add a new source file
                CCodeFile file = new CCodeFile(settings.SomFileName);

                // We need to add a header to our code file.  This will describe the generated code
                string description = "/// <summary>" + Environment.NewLine +
                "/// This class is extended from the object model of RACoN API" + Environment.NewLine +
                "/// </summary>";
                // The header comes before the using statements so it is the first text of the
                // file.
                generateHeader(settings.SomClassName, description);

                // Now we need to import some .net Framework namespaces.
                generateUsingStatements();
                writer.WriteLine();

                // We need to add in the namespace.
                writer.WriteLine("namespace " + nameSpace);
                writer.OpenBracket();
 
                // We are now going to add a class body.
                generateClass(node);
        
                // close the namespace
                writer.CloseBracket();

                // The file is saved before its text is copied into the returned object, so a save
                // failure returns no source.
                Save(file.FileName);
                file.SourceCode = writer.ToString();
                return file;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// To generate the own SOM class
        /// </summary>
        /// <param name="node">The parse tree of the SOM instance</param>
        private void generateClass(COmtElement node)
        {
            // The generated class derives from this fixed base type of the RACoN API.
            string baseClass = "RACoN.ObjectModel.CObjectModel";

            writer.WriteLine("public class " + settings.SomClassName + " : " + baseClass);
            writer.OpenBracket();

            // Generate the public elements of the class
            writer.StartRegion("Declarations");
            // Declarations and constructor traverse the same tree in the same order, so each field
            // is assigned in declaration order.
            generateSOMDeclarations(node);
            writer.EndRegion("Declarations");

            // Generate Constructor of the SOM class
            writer.WriteLine();
            writer.StartRegion("Constructor");
            generateConstructor(node);
            writer.EndRegion("Constructor");
  
            // close the class
            writer.CloseBracket();
        }
        
        /// <summary>
        /// To generate the Declarations of the SOM class
        /// </summary>

        private void generateSOMDeclarations(COmtElement _ParseTree)
        {
            writer.StartRegion("SOM Declaration");
            // The visitor sees every node depth-first; node types other than the three handled are
            // ignored.
            _ParseTree.TraverseDepthFirst(_ParseTree, new COmtElement.TreeVisitor(generateDeclarations));
            writer.EndRegion();
        }

        private void generateDeclarations(COmtElement _element)
        {
            switch (_element.NodeType)
            {
                case OmtNodeTypes.objectClass:
                    // The root and the private class are skipped, so no field is generated for
                    // them.
                    if ((_element.Name != "HLAobjectRoot") && (_element.Name != "RTIprivate"))
                        writer.WriteLine("public " + nameSpace + ".C" + _element.Name + "OC " + _element.Name + "OC;");
                    break;
                case OmtNodeTypes.interactionClass:
                    if ((_element.Name != "HLAinteractionRoot") && (_element.Name != "RTIprivate"))
                        writer.WriteLine("public " + nameSpace + ".C" + _element.Name + "IC " + _element.Name + "IC;");
                    break;
                case OmtNodeTypes.ROUTINGSPACE:
                    // Routing spaces have no root to skip, so every one gets a field.
                    writer.WriteLine("public " + nameSpace + ".C"+ _element.Name +"Space " + _element.Name + "Space;");
                    break;
            }
            return;
        }

        /// <summary>
        /// To generate the construcor of the SOM class
        /// </summary>

        private void generateConstructor(COmtElement _ParseTree)
        {
            // Constructor name must equal the class name, so it reuses SomClassName.
            writer.WriteLine("public " + settings.SomClassName + "() : base()");
            writer.OpenBracket();

            writer.Comment("Construct SOM");

            // Traverse the SOM ParseTree and get data for constructor
            _ParseTree.TraverseDepthFirst(_ParseTree, new COmtElement.TreeVisitor(generateDefinitions));

            writer.CloseBracket(); // end of constructor
        }

        /// <summary>
        /// Generates the class definiiton methods
        /// </summary>
        private void generateDefinitions(COmtElement _element)
        {
            switch(_element.NodeType)
            {
                case OmtNodeTypes.objectClass:
                    // The cast assumes every objectClass node is a COmtOC; another node type would
                    // throw out of Generate.
                    COmtOC oc = (COmtOC)_element;
                    if((oc.Name != "HLAobjectRoot") && (oc.Name != "RTIprivate"))
                    {
                        writer.WriteLine(oc.Name + "OC = new " + nameSpace + ".C" + oc.Name + "OC();");
                        // Each instance is registered with the base object model right after it is
                        // created.
                        writer.WriteLine("this.AddToObjectModel(" + oc.Name + "OC);");
                    }
                    break;
                case OmtNodeTypes.interactionClass:
                    // Same cast assumption as for object classes, with COmtIC.
                    COmtIC ic = (COmtIC)_element;
                    if ((ic.Name != "HLAinteractionRoot") && (ic.Name != "RTIprivate"))
                    {
                        writer.WriteLine(ic.Name + "IC = new " + nameSpace + ".C" + ic.Name + "IC();");
                        writer.WriteLine("this.AddToObjectModel(" + ic.Name + "IC);");
                    }
                    break;
                case OmtNodeTypes.ROUTINGSPACE:
                    writer.WriteLine(_element.Name + "Space = new " + nameSpace + ".C" + _element.Name + "Space();");
                    writer.WriteLine("this.AddToObjectModel(" + _element.Name + "Space);");
                    break;
            }
            return;
        }
    } 
}
