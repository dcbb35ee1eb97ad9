/*
 * Turns a federation and one federate's object model into a list of generated code files: a
 * simulation-manager file from the federation, then a federate file and a SOM file from the
 * federate's Som, then one file per object class, per interaction class and per routing space
 * found under that Som. Each generator is built with the same Settings, taken from the project
 * settings at construction. CodeFiles is not cleared here, so a second call to Generate appends a
 * second set after the first.
 */
using System;
using System.Collections.ObjectModel;
using SimGe.Helpers;
using SimGe.Fam;
using SimGe.ObjectModel;
using SimGe.Project;

namespace SimGe.CodeGenerator
{
    public class CCodeGeneratorManager : CViewModelBase
    {
        public CodeGeneratorSettings Settings { get; set; }
        public ObservableCollection<CCodeFile> CodeFiles { get; set; }
        private CFederateClassGenerator federateGenerator;
        private CSomClassGenerator somGenerator;        
        private CSimMngrClassGenerator smGen;

        public CCodeGeneratorManager(ProjectSettings projectSettings)
        {
            Settings = projectSettings.CodeGenSettings;
            CodeFiles = new ObservableCollection<CCodeFile>();
        }
        /// <summary>
        /// Returns true once every file has been added. Any exception thrown along the way is
        /// caught and turned into false, and whatever files were added before the failure stay in
        /// CodeFiles.
        /// </summary>
        public bool Generate(CFederation federation,CFederateApplication federate)
        {
            try
            {
                smGen = new CSimMngrClassGenerator(Settings);
                CodeFiles.Add(smGen.Generate(federation));

                federateGenerator = new CFederateClassGenerator(Settings);
                CodeFiles.Add(federateGenerator.Generate(federate.Som));


                somGenerator = new CSomClassGenerator(Settings);
                CodeFiles.Add(somGenerator.Generate(federate.Som));

                // Object-class files come after the three fixed files and before the
                // interaction-class files, and CodeFiles keeps that order.
                generateObjectClasses(federate.Som.GetChildByName("HLAobjectRoot"));
                
                generateInteractionClasses(federate.Som.GetChildByName("HLAinteractionRoot"));
                
                generateRoutingSpaces(federate.Som.SpacesNode);

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Walks the object-class tree depth first, writing a parent before its children, one file
        /// per class. The root and any node named RTIprivate get no file themselves, but their
        /// object-class children are still visited. Children of any other node type are not
        /// descended into.
        /// </summary>
        private void generateObjectClasses(COmtElement oc)
        {
            if (oc.Name != "HLAobjectRoot" && oc.Name != "RTIprivate")  // if not the root node of the FOM.
            {
                COmClassGenerator generator = new COmClassGenerator(Settings);
                CodeFiles.Add(generator.Generate(oc));         
            }

            foreach (COmtElement child in oc.Children)
            {
                if (child.NodeType == OmtNodeTypes.objectClass)
                {
                    generateObjectClasses(child);
                }
            }
        }
        /// <summary>
        /// Mirrors the object-class walk, but starts from the interaction root and only follows
        /// interactionClass children.
        /// </summary>
        private void generateInteractionClasses(COmtElement ic)
        {
            if (ic.Name != "HLAinteractionRoot" && ic.Name != "RTIprivate")  // if not the root node of the FOM.
            {
                COmClassGenerator generator = new COmClassGenerator(Settings);
                CodeFiles.Add(generator.Generate(ic));               
            }

            foreach (COmtElement child in ic.Children)
            {
                if (child.NodeType == OmtNodeTypes.interactionClass)
                {
                    generateInteractionClasses(child);
                }
            }
        }
        /// <summary>
        /// Only direct children of the spaces node are checked. Each ROUTINGSPACE child is cast to
        /// COmtRoutingSpace for its own generator.
        /// </summary>
        private void generateRoutingSpaces(COmtElement root)
        {
            COmSpaceGenerator generator;
            foreach(COmtElement child in root.Children)
            {
                if (child.NodeType == OmtNodeTypes.ROUTINGSPACE)
                {
                    generator = new COmSpaceGenerator(Settings);
                    CodeFiles.Add(generator.Generate((COmtRoutingSpace)child));
                }
            }
        }
    }
}
