/*
 * Converts between FED text and the COmt object model tree. Import builds a freshly initialized
 * tree and reads the file. It then runs three steps in order: preProcessFedFile strips ;; comments
 * and puts each bracket on its own line, buildParseTree walks the lines with CurrentNode as a
 * cursor that moves down on each opening element and up on each ")", and PostProcess marks any
 * Manager subtree as MOM. Export grafts the top-level classes of a bundled MOM template onto the
 * given tree and writes it through the CFedWriter held in the writer field, which printFed and
 * printRoutingSpaces fill recursively. Because Export calls Import for the template, OmParseTree
 * afterwards refers to a tree Import created, not to the exported one.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Reflection;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    public class CFedManager:COmImportManager
    {
        /// <summary>
        /// Cursor into OmParseTree while buildParseTree runs. Class, attribute, parameter, space
        /// and dimension lines move it onto the new or matched element, each ")" line moves it to
        /// its Parent, and the FED and section keyword lines jump it to the root or to a section
        /// node.
        /// </summary>
        private COmtElement CurrentNode;
        private string Comments;
        private string FederationPattern;
        private string fedVersionPattern;
        private string Whitespace;
        private string Start;
        private string Close;
        private string NamePattern;
        private string TransportationPattern;
        private string OrderingPattern;
        private string SpaceName;
        private string OCPattern;
        private string ICPattern;
        private string objectsPattern = @"objects\b";
        private string fedPattern = @"^FED\b";
        private string spacesPattern = @"spaces\b";
        private string spacePattern;
        private string dimensionPattern;
        private string AttributePattern;

        private CFedWriter writer;


        public CFedManager()
        {
            // Because . stops at a line end, this removes from ;; to the end of that line. The
            // leading \s* also swallows the whitespace and newlines before the comment, so "a\n;;
            // c\nb" becomes "a\nb".
            Comments = @"\s*;;.*";
            Whitespace=@"^[ \t]+";
            Start = @"(?<start>\()";
            Close = @"(?<close>\))";
            NamePattern = @"(?<name>\b\w+\b)";
            SpaceName =@"(?<spaceName>\b\w+\b)";
            FederationPattern = @"(?<federation>Federation\s+" + NamePattern + "$)";
            // The version group runs from the first character after FEDversion to the last word
            // character, so "FEDversion v1.3" yields "v1.3".
            fedVersionPattern = @"(?<fedVer>FEDversion\s+" + @"(?<version>\b(\w|\W)+\b)$)";
            spacePattern = @"(?<space>space\s+" + NamePattern + "$)";
            dimensionPattern = @"(?<dimension>dimension\s+" + NamePattern + "$)";
            TransportationPattern = @"(?<transportation>(reliable|best_effort))";
            // Only these literal words are accepted. buildParseTree maps the ordering word onto
            // OmtOrderType by name, ignoring case, and Export writes the enum name in lowercase,
            // so the two round-trip.
            OrderingPattern = @"(?<ordering>(receive|timestamp))";
            // Example: "attribute pos best_effort timestamp Geo" gives name pos, transportation
            // best_effort, ordering timestamp and spaceName Geo. The space name is optional, so
            // the line may also end right after the ordering word.
            AttributePattern = @"(?<attribute>attribute" + @"\s+" + NamePattern + @"\s+" + TransportationPattern + @"\s+" + OrderingPattern + @"\s*" + SpaceName + "?$)";
            // The trailing $ means an object class line is only "class" plus one name. An
            // interaction line, which has transportation and ordering after the name, therefore
            // fails this pattern and falls through to ICPattern.
            OCPattern = @"(?<object>class\s+" + NamePattern + @"$)";
            ICPattern = @"(?<interaction>class\s+" + NamePattern + @"\s+" + TransportationPattern + @"\s+" + OrderingPattern + @"\s*" + SpaceName + "?$)";
        }

        /// <summary>
        /// OmParseTree is replaced before the file is checked, so a missing file throws
        /// FileNotFoundException and leaves OmParseTree set to the new empty tree.
        /// </summary>
        public COmt Import(string file)
        {
            COmt tree = new COmt();
            tree.Initialize();
            tree.SeparateMom();
            OmParseTree = tree;
            #region Reading file
            if (File.Exists(file))
            {
                // The header begins with ;;, so preProcessFedFile strips it again before parsing;
                // it survives only in OmText.
                OmText= ";; Imported by SimGe (v." + Strings.AppVersion + ") at " + DateTime.Now + Environment.NewLine + File.ReadAllText(file);
            }
            else
            {
                throw new System.IO.FileNotFoundException(file);
            }
            #endregion

            // Order matters: buildParseTree needs one bracket or element per line, and PostProcess
            // needs the finished tree.
            string prepText = preProcessFedFile(OmText);
            buildParseTree(prepText);
            PostProcess();

            return OmParseTree;
        }

        /// <summary>
        /// The bundled MOM template is imported and its top-level classes are grafted onto the
        /// given tree before writing. If the template is missing, a message is shown and export
        /// continues with a template that holds only the MIM.
        /// </summary>
        public string Export(COmt tree)
        {
            // If the template file is missing, Import throws before this assignment is replaced,
            // so the merge below runs on this initialized tree.
            COmt template = new COmt();
            template.Initialize();
            try
            {
                template = Import(Path.GetDirectoryName(
                   System.Reflection.Assembly.GetExecutingAssembly().Location)
                    + @"\" + Strings.TemplateFileMom13);
            }

            catch (System.IO.FileNotFoundException e)
            {
                MessageBox.Show("Error:" + Environment.NewLine +
                    "The template file (" +
                    Path.GetDirectoryName(
                   System.Reflection.Assembly.GetExecutingAssembly().Location)
                    + @"\" + Strings.TemplateFileMom13 +
                    ") is not found in the SimGe templates folder." + 
                    Environment.NewLine +
                    Environment.NewLine + e.Message);
            }

            //Adding new OCs and ICs from simulation model to FOM
            foreach( COmtElement child in template.GetChildByName("HLAobjectRoot").Children)
            {
                // The tree's HLAobjectRoot is cast to COmtOC, so the given tree must hold an
                // object class under that name.
                COmtOC objectRoot = (COmtOC)tree.GetChildByName("HLAobjectRoot");
                // RTIprivate is inserted by hand at index 1, and only when the tree lacks one, so
                // a tree's own RTIprivate is kept. Parent is set explicitly because
                // Children.Insert does not go through AppendChild.
                if (child.Name == "RTIprivate")                
                {
                    //private class may not exist if fom-specific attributes are to be added
                    if (!objectRoot.Contains(child.Name))
                    {                        
                        child.Parent = objectRoot;                        
                        objectRoot.Children.Insert(1, child);
                    }
                }
                else
                {
                    // Every other template class is appended after the tree's own classes.
                    objectRoot.AppendChild(child);
                }                    
            }
            
            foreach( COmtElement newIc in template.GetChildByName("HLAinteractionRoot").Children)
            {
                COmtIC interactionRoot = (COmtIC)tree.GetChildByName("HLAinteractionRoot");
                // Same merge as for object classes, except that RTIprivate goes in first, at index
                // 0.
                if (newIc.Name == "RTIprivate")                
                {
                    if (!interactionRoot.Contains(newIc.Name))
                    {
                        newIc.Parent = interactionRoot;                        
                        interactionRoot.Children.Insert(0, newIc);
                    }
                }
                else
                {
                    // add new IC
                    interactionRoot.AppendChild(newIc);
                }                    
            }
            
            // A new writer is made on each call. printFed and printRoutingSpaces write through
            // this field, so it must be assigned before they run.
            writer = new CFedWriter();
            writer.Comment("Generated by SimGe (v." + Strings.AppVersion + ") at " + DateTime.Now);
            writer.OpenBracket("FED");
            writer.WriteLine ("(Federation " + tree.Name + ")");
            // The version is written as v1_3 whatever Version the tree holds.
            writer.WriteLine ("(FEDversion v1_3)");
            writer.OpenBracket("spaces ");
            printRoutingSpaces(tree.SpacesNode);
            writer.CloseBracket();
            writer.OpenBracket("objects ");
            // Only the last child of the Objects section is written, together with its whole
            // subtree.
            printFed(tree.GetChildByName("Objects").GetLastChild());
            writer.CloseBracket();
            writer.Comment("");
            writer.OpenBracket("interactions ");
            printFed(tree.GetChildByName("Interactions").GetLastChild());
            writer.CloseBracket();
            writer.CloseBracket();
            // SeparateMom runs on the tree again after writing; Import makes the same call on each
            // new tree.
            tree.SeparateMom();
            return writer.ToString();
        }

        /// <summary>
        /// Returns the string representing OC/AT/IC subtree in FED format
        /// </summary>
        /// <param name="_node"></param>
        private void printFed(COmtElement _node)
        {
            // Returning here also skips the CloseBracket at the end, so an HLAmanager subtree puts
            // no brackets at all into the output.
            if (_node == null || _node.Name == "HLAmanager")
                return;
            string transport = "";
            //temporary variables
            string name;

            switch (_node.NodeType)
            {
                case OmtNodeTypes.objectClass:
                    if (_node.Name == "HLAobjectRoot")
                    {
                        writer.OpenBracket("class ObjectRoot");
                    }
                    else
                    {
                        writer.OpenBracket("class " + _node.Name);
                    }
                    break;

                case OmtNodeTypes.attribute:
                    // This rename mirrors buildParseTree, which maps privilegeToDelete back onto
                    // the existing HLAprivilegeToDeleteObject node.
                    name = _node.Name == "HLAprivilegeToDeleteObject" ? "privilegeToDelete" : _node.Name;

                    // If the transportation is neither best effort nor reliable, transport stays
                    // empty and the line gets a doubled space.
                    if (((COmtAttribute)_node).Transportation.Name == OmtTransportationType.HLAbestEffort.ToString())
                        transport = "best_effort";
                    else if (((COmtAttribute)_node).Transportation.Name == OmtTransportationType.HLAreliable.ToString())
                        transport = "reliable";

                    // Example: attribute pos with best effort, timestamp order and space Geo gives
                    // "attribute pos best_effort timestamp Geo". With no routing space the line
                    // ends in a space, which the import pattern still accepts because the space
                    // name is optional.
                    writer.OpenBracket("attribute " + name + " " + transport + " "
                        + ((COmtAttribute)_node).Order.ToString().ToLower() + " "
                        + (((COmtAttribute)_node).RoutingSpace == null ? "" : ((COmtAttribute)_node).RoutingSpace.Name));
                    
                    break;

                case OmtNodeTypes.interactionClass:
                    // HLAinteractionRoot is written as InteractionRoot, which buildParseTree maps
                    // back onto the existing root instead of adding a new class.
                    string icname = _node.Name == "HLAinteractionRoot" ? "InteractionRoot" : _node.Name;
                    if (((COmtIC)_node).Transportation.Name == OmtTransportationType.HLAbestEffort.ToString())
                        transport = "best_effort";
                    else if (((COmtIC)_node).Transportation.Name == OmtTransportationType.HLAreliable.ToString())
                        transport = "reliable";

                    writer.OpenBracket("class " + icname + " " + transport + " "
                           + ((COmtIC)_node).Order.ToString().ToLower() + " "
                           + (((COmtIC)_node).RoutingSpace == null ? "" : ((COmtIC)_node).RoutingSpace.Name));
                    
                    break;

                case OmtNodeTypes.parameter:
                    writer.OpenBracket("parameter " + _node.Name);
                    break;
            }

            // Children are written depth first inside this node's open bracket, before it is
            // closed below.
            if (_node.Children.Count != 0)
            {
                foreach (COmtElement child in _node.Children)
                {
                    printFed(child);
                }
            }
            writer.CloseBracket();
            
        }


        /// <summary>
        /// Returns the string representing Routing Spaces/Dimension subtree in FED format
        /// </summary>
        /// <param name="_node"></param>
        private void printRoutingSpaces(COmtElement _node)
        {           
            // foreach casts every child of the spaces node to COmtRoutingSpace, so that node must
            // hold only routing spaces. Each dimension is written as an empty bracket pair nested
            // inside its space.
            foreach (COmtRoutingSpace child in _node.Children)
            {
                writer.OpenBracket("space "+child.Name);
                foreach (COmtDimension dim in child.Dimensions)
                {
                    writer.OpenBracket("dimension " + dim.Name);
                    writer.CloseBracket();
                }
                writer.CloseBracket();
            }
        }

        /// <summary>
        ///  Process file text
        ///  This method removes any comments in file, adds a new line
        ///  after each open or close bracket
        /// </summary>
        /// <param name="_fedText">Content of FED file</param>
        /// <returns></returns>
        private string preProcessFedFile(string _fedText)
        {
            //Replace comments with nothing           
            Regex commentsRegex = new Regex(Comments, RegexOptions.IgnoreCase);
            string prepString= commentsRegex.Replace(_fedText, "");

            //Adding new line after each close and open bracket
            Regex openRegex = new Regex(Start);
            Regex closeRegex = new Regex(Close);            
            // Example: "  (attribute x reliable receive)" becomes "  (", "attribute x reliable
            // receive" and ")" on three lines. Text before a "(" stays on the "(" line, which
            // buildParseTree skips, so each element must start its own line.
            prepString = openRegex.Replace(prepString, "(" + Environment.NewLine);
            prepString = closeRegex.Replace(prepString, Environment.NewLine + ")");


            return prepString;          
        }

        /// <summary>
        /// Scanning file contents and building parse tree (based on database)
        /// </summary>
        /// <param name="_text"></param>
        private void buildParseTree(string _text)
        {
                        
            // Most patterns are not anchored at the line start and are tested with IsMatch, so the
            // first branch in the else-if chain below whose pattern occurs anywhere in a line
            // wins.
            Regex objectRegex = new Regex(OCPattern,RegexOptions.IgnoreCase);
            Regex fedOpenRegex = new Regex(Start);
            Regex fedCloseRegex = new Regex(Close);
            Regex commentsRegex = new Regex(Comments, RegexOptions.IgnoreCase);
            Regex whitespaceRegex = new Regex(Whitespace);
            Regex attribRegex = new Regex(AttributePattern, RegexOptions.IgnoreCase);
            Regex objectsRegex = new Regex(objectsPattern, RegexOptions.IgnoreCase);
            Regex fedRegex = new Regex(fedPattern, RegexOptions.IgnoreCase);
            Regex federationRegex = new Regex(FederationPattern, RegexOptions.IgnoreCase);
            Regex fedVersionRegex = new Regex(fedVersionPattern, RegexOptions.IgnoreCase);
            Regex spacesRegex = new Regex(spacesPattern, RegexOptions.IgnoreCase);
            Regex spaceRegex = new Regex(spacePattern, RegexOptions.IgnoreCase);
            Regex dimRegex = new Regex(dimensionPattern, RegexOptions.IgnoreCase);
            Regex interactionsRegex = new Regex("interactions\\b", RegexOptions.IgnoreCase);
            Regex ICRegex = new Regex(ICPattern, RegexOptions.IgnoreCase);
            Regex paramRegex = new Regex("(?<parameter>parameter\\s+" + NamePattern + "$)", RegexOptions.IgnoreCase);

            using (StringReader reader = new StringReader(_text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    // After preprocessing, a line holding "(" carries no element text. The bracket
                    // splitting also leaves blank lines behind.
                    if (line == "" || fedOpenRegex.IsMatch(line))
                        continue;

                    if (objectRegex.IsMatch(line))
                    {
                        COmtOC oc = new COmtOC();
                        Match _m = objectRegex.Match(line);
                        oc.Name = _m.Groups["name"].Value;
                        // RTIprivate is flagged as MOM as soon as it is built.
                        if (oc.Name == "RTIprivate")
                            oc.ElementType = OmtElementTypes.Mom;

                        // ObjectRoot is not added. The cursor moves onto the current node's
                        // existing HLAobjectRoot child, and the new COmtOC is dropped.
                        if (oc.Name == "ObjectRoot")
                            CurrentNode = CurrentNode.GetChildByName("HLAobjectRoot");
                        else
                        {
                            CurrentNode.AppendChild(oc);
                            CurrentNode = oc;
                        }
                    }

                    else if (ICRegex.IsMatch(line))
                    {
                        COmtIC ic = new COmtIC();
                        Match _m = ICRegex.Match(line);
                        ic.Name = _m.Groups["name"].Value;
                        // Transportation comes from the shared elements under TransportationNode,
                        // so imported classes refer to the tree's own transportation objects.
                        if (_m.Groups["transportation"].Value == "best_effort")
                            ic.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName(OmtTransportationType.HLAbestEffort.ToString());
                        else if (_m.Groups["transportation"].Value == "reliable")
                            ic.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName(OmtTransportationType.HLAreliable.ToString());

                        // Enum.Parse with ignoreCase turns "receive" or "timestamp" into the
                        // OmtOrderType member of that name. A word with no matching member throws
                        // ArgumentException.
                        ic.Order = (OmtOrderType)Enum.Parse(typeof(OmtOrderType),
                            _m.Groups["ordering"].Value, true);

                        string rsName = _m.Groups["spaceName"].Value;
                        if (rsName != "")
                        {
                            // The space name is resolved through OmParseTree.GetChildByName, so
                            // the space must already be in the tree when this line is read. A null
                            // result aborts the import with FileFormatException.
                            COmtRoutingSpace ns = (COmtRoutingSpace)OmParseTree.GetChildByName(rsName);
                            if (ns != null)
                                ic.RoutingSpace = ns;
                            else
                                throw new System.IO.FileFormatException(
                                    "Routing space (" + rsName +
                                    ") of interaction class (" + ic.Name
                                    + ") is not declared in Spaces section of FED.");
                        }

                        if (ic.Name == "RTIprivate")
                            ic.ElementType = OmtElementTypes.Mom;

                        if (ic.Name == "InteractionRoot")
                            CurrentNode = CurrentNode.GetChildByName("HLAinteractionRoot");
                        else
                        {
                            CurrentNode.AppendChild(ic);
                            CurrentNode = ic;
                        }
                    }

                    else if (attribRegex.IsMatch(line))
                    {
                        COmtAttribute at = new COmtAttribute();
                        Match _m = attribRegex.Match(line);
                        at.Name = _m.Groups["name"].Value;
                        if (_m.Groups["transportation"].Value == "best_effort")
                            at.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName(OmtTransportationType.HLAbestEffort.ToString());
                        else if (_m.Groups["transportation"].Value == "reliable")
                            at.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName(OmtTransportationType.HLAreliable.ToString());

                        at.Order = (OmtOrderType)Enum.Parse(typeof(OmtOrderType),
                            _m.Groups["ordering"].Value, true);

                        string rsName = _m.Groups["spaceName"].Value;
                        if (rsName != "")
                        {
                            COmtRoutingSpace ns = (COmtRoutingSpace)OmParseTree.GetChildByName(rsName);
                            if (ns != null)
                                at.RoutingSpace = ns;
                            else
                                throw new System.IO.FileFormatException(
                                    "Routing space (" + rsName +
                                    ") of attribute (" + at.Name
                                    + ") is not declared in Spaces section of FED.");
                        }
                        
                        // privilegeToDelete maps onto the existing HLAprivilegeToDeleteObject
                        // child of the current class, and the new attribute is dropped. The cursor
                        // still moves down, so the attribute's ")" returns it to the class.
                        if (at.Name == "privilegeToDelete")
                            CurrentNode = CurrentNode.GetChildByName("HLAprivilegeToDeleteObject");
                        else
                        {
                            CurrentNode.AppendChild(at);
                            CurrentNode = at;
                        }
                    }

                    else if (paramRegex.IsMatch(line))
                    {
                        COmtParameter parameter = new COmtParameter();
                        Match _m = paramRegex.Match(line);
                        parameter.Name = _m.Groups["name"].Value;
                        CurrentNode.AppendChild(parameter);
                        // The cursor moves onto the last child, so the parameter's ")" brings it
                        // back to the interaction class.
                        CurrentNode = CurrentNode.GetLastChild();
                    }

                    else if (spaceRegex.IsMatch(line))
                    {
                        COmtRoutingSpace ns = new COmtRoutingSpace();
                        ns.NodeType = OmtNodeTypes.ROUTINGSPACE;
                        Match _m = spaceRegex.Match(line);
                        ns.Name = _m.Groups["name"].Value;
                        CurrentNode.AppendChild(ns);
                        CurrentNode = CurrentNode.GetLastChild();
                    }

                    else if (dimRegex.IsMatch(line))
                    {
                        COmtDimension dimension = new COmtDimension();
                        dimension.NodeType = OmtNodeTypes.DIMENSION;
                        Match _m = dimRegex.Match(line);
                        dimension.Name = _m.Groups["name"].Value;
                        // Each dimension is added both to DimensionsNode's Children and under the
                        // current routing space.
                        OmParseTree.DimensionsNode.Children.Add(dimension);
                        CurrentNode.AppendChild(dimension);
                        CurrentNode = CurrentNode.GetLastChild();
                    }

                    else if (fedRegex.IsMatch(line))
                    {
                        // The FED keyword resets the cursor to the root. The Federation and
                        // FEDversion lines that follow only set tree properties and do not move
                        // it.
                        CurrentNode = OmParseTree;
                    }

                    else if (federationRegex.IsMatch(line))
                    {
                        Match _m = federationRegex.Match(line);
                        OmParseTree.Name = _m.Groups["name"].Value;
                    }

                    else if (fedVersionRegex.IsMatch(line))
                    {
                        Match _m = fedVersionRegex.Match(line);
                        OmParseTree.Version = _m.Groups["version"].Value;
                    }

                    else if (fedCloseRegex.IsMatch(line))
                    {
                        // This root guard is needed because Federation and FEDversion lines do not
                        // move the cursor down. In "(Federation X)" the ")" arrives while the
                        // cursor is still the root, and without the check the cursor would climb
                        // to the root's Parent.
                        if (CurrentNode != OmParseTree)
                            CurrentNode = CurrentNode.Parent;
                    }

                    else if (objectsRegex.IsMatch(line))
                    {
                        // Section keywords jump straight to the section node instead of adding a
                        // child. Their closing ")" then moves the cursor to that node's Parent.
                        CurrentNode = OmParseTree.ObjectsNode;
                    }

                    else if (interactionsRegex.IsMatch(line))
                    {
                        CurrentNode = OmParseTree.InteractionsNode;
                    }

                    else if (spacesRegex.IsMatch(line))
                    {
                        CurrentNode = OmParseTree.SpacesNode;
                    }
                }
            }

        }

        /// <summary>
        /// After parsing declared sim/fed-specific elements should becomes MOM elements.
        /// No method is there to specifically identify what elements are declared in FED/SIm.
        /// Process tree using stack, depth first search iterative algorithm, refer to
        /// algorithm book (alex levitin / Koffman) to see details of this algorithm
        /// </summary>
        private void PostProcess()
        {
            // Depth-first walk with an explicit stack. A node named exactly Manager has its
            // subtree marked MOM through TraverseDepthFirst, and its children are not pushed.
            // Every other node only pushes its children.
            System.Collections.Stack stack = new System.Collections.Stack();
            stack.Push(OmParseTree);
            while(stack.Count!=0)
            {
                COmtElement element = (COmtElement)stack.Pop();
                if (element.Name == "Manager")
                    element.TraverseDepthFirst(element, setAsMomElement);
                else foreach (COmtElement child in element.Children)
                    stack.Push(child);
            }
            
        }

        /// <summary>
        /// Callback for TraverseDepthFirst: it changes only ElementType and leaves the shape of the
        /// tree alone.
        /// </summary>
        private void setAsMomElement(COmtElement _element)
        {
            _element.ElementType = OmtElementTypes.Mom;
        }

    }
}
