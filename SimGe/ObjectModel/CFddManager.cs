/*
 * Converts between an HLA object model held as a COmt tree and its FDD XML form, and checks FDD
 * documents against the IEEE 1516-2010 FDD schema. Import loads the file, records the root
 * element's namespace, optionally validates, and then buildParseTree fills the tree one section at
 * a time. That order lets later sections find notes, data types, dimensions and transportations by
 * name. Export runs one generator per section and assembles an XDocument that stays in
 * FddDocument, so Save has something to write only after Export. In both directions notes travel
 * as space-separated labels in a "notes" attribute and are stored per owner, keyed by the
 * element's local name.
 */
using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Windows;

using SimGe.Helpers;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// FDD management class
    /// </summary>
    public class CFddManager : COmImportManager
    {
        /// <summary>
        /// Namespace put on every element that Export writes. Import does not use it; it reads
        /// elements through _namespace, which is taken from the loaded document, so the two can
        /// differ.
        /// </summary>
        private XNamespace ns = "http://standards.ieee.org/IEEE1516-2010";
        /// <summary>
        /// Static, so it is shared by all instances. Each Import overwrites it with the root's
        /// namespace, and every parsing helper combines it with local names. The namespace of the
        /// most recent import is therefore the one all parsing uses.
        /// </summary>
        private static XNamespace _namespace;
        /// <summary>
        /// Holds the document built by the most recent Export. It stays null until Export runs, and
        /// Save writes whatever it holds.
        /// </summary>
        private XDocument FddDocument { get; set; }
        /// <summary>
        /// Static list that ValidationCallBack appends to while Validate reads the document. It is
        /// shared by all instances and is emptied both when any manager is constructed and at the
        /// start of each Validate call.
        /// </summary>
        private static List<string> validationErrors;

        #region ValidationErrors
        /// <summary>
        /// Validation Errors
        /// </summary>
        public string ValidationErrors { get; set; }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CFddManager()
        {
            // Constructing a manager empties the shared error list, and this also affects errors
            // another instance has collected but not yet formatted.
            validationErrors = new List<string>();
        }

        /// <summary>
        /// Import XML file and build in memory structure
        /// </summary>
        /// <param name="om">Object Model</param>
        /// <param name="file">File Name</param>
        /// <param name="validate">Validation Flag</param>
        public void Import(COmt om, string file, bool validate)
        {
            // The caller's tree is used as it is, with no Initialize or SeparateMom as in the
            // other overload. Parsed items are merged into or appended to what it already holds.
            // The only exception is the identification lists, which buildParseTree empties first.
            OmParseTree = om;

            XDocument doc;
            // The path is checked before loading, so a missing file surfaces as
            // FileNotFoundException carrying the path instead of an exception from the XML reader.
            if (File.Exists(file))
                doc = loadDocument(file);
            else
                throw new FileNotFoundException(file);

            // The root element supplies the namespace for all later lookups. When requested,
            // validation runs before parsing and only fills ValidationErrors. Parsing goes ahead
            // whatever errors are found.
            XElement tree = doc.Root;

            // get namespace
            _namespace = tree.Name.Namespace;

            // validate
            if (validate == true)
                ValidationErrors = Validate(doc);

            // build parse tree
            buildParseTree(tree);
        }

        /// <summary>
        /// Import XML file and build in memory structure
        /// </summary>
        /// <param name="file">File Name</param>
        /// <param name="validate">Validation Flag</param>
        public COmt Import(string file, bool validate)
        {
            // A fresh tree is created and prepared by Initialize and SeparateMom before parsing.
            // Anything they place in it is already present when the helpers run, and the helpers
            // merge into or skip children that already exist by name, such as an existing
            // HLAobjectRoot or a known service.
            OmParseTree = new COmt();
            OmParseTree.Initialize();
            OmParseTree.SeparateMom();

            // The steps from here to the return match the other overload: existence check, load,
            // namespace capture, optional validation, parse.
            XDocument doc;
            if (File.Exists(file))
                doc = loadDocument(file);
            else
                throw new FileNotFoundException(file);

            XElement tree = doc.Root;

            // get namespace
            _namespace = tree.Name.Namespace;

            // validate
            if (validate == true)
                ValidationErrors = Validate(doc);

            // build parse tree
            buildParseTree(tree);

            // The returned tree is the same object kept in OmParseTree, so later calls on this
            // manager see it too.
            return OmParseTree;
        }

        /// <summary>
        /// Load an XML document without resolving external entities
        /// </summary>
        /// <param name="file">File Name</param>
        /// <returns>Loaded document</returns>
        private static XDocument loadDocument(string file)
        {
            // DTD content is skipped and the resolver is null, so the reader fetches no external
            // resources while loading. IgnoreWhitespace leaves out whitespace-only text between
            // elements, so it never shows up as extra nodes.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            readerSettings.IgnoreWhitespace = true;
            // XDocument.Load reads the whole document before returning, so disposing the reader at
            // the end of the using block closes the file without cutting anything off.
            using (XmlReader reader = XmlReader.Create(file, readerSettings))
            {
                // The returned document is detached from the reader and keeps no reference to the
                // file.
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Export OM to FDD
        /// </summary>
        /// <param name="tree">Object Model</param>
        /// <param name="validate">Validation Flag</param>
        public XDocument Export(COmt tree, bool validate)
        {
            // This namespace is used only for the xmlns:xsi declaration and the xsi:schemaLocation
            // attribute on the root. No section element is placed in it.
            XNamespace xsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

            // Create
            FddDocument = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XComment(" Generated by SimGe at " + DateTime.Now + " ")
                );

            // root
            XElement root = new XElement(ns + "objectModel");
            // The root's notes live in tree.Notes under the key "objectModel". The same dictionary
            // also holds the notes of the modelIdentification element and its simple child
            // elements, each under its own local name.
            root.Add(createNotesAttribute(tree.Notes, "objectModel"));

            // namespace
            root.Add(new XAttribute(XNamespace.Xmlns + "xsi", xsiNamespace.NamespaceName));
            // The schemaLocation attribute only tells other readers where the schema lives.
            // Validate does not follow it and loads its own schema file from the application
            // folder instead.
            root.Add(new XAttribute(xsiNamespace + "schemaLocation", "http://standards.ieee.org/IEEE1516-2010 http://standards.ieee.org/downloads/1516/1516.1-2010/IEEE1516-FDD-2010.xsd"));

            // The root is placed in the document before its sections are attached. Sections added
            // to the same root object afterwards still appear in the document, because nothing is
            // copied at this point.
            FddDocument.Add(root);

            // The order of these Add calls becomes the order of the sections in the output. The
            // FDD schema defines the object model children as an ordered sequence, so reordering
            // these calls leads Validate to report errors.
            root.Add(generateModelIdentificationXTree(tree));
            // Each generator returns a complete section element, even when its node has no
            // children, so every section appears in the output at least as an empty element.
            root.Add(generateServiceUtilizationXTree(tree.ServicesNode));
            root.Add(generateObjectsXTree(tree.ObjectsNode));
            root.Add(generateInteractionsXTree(tree.InteractionsNode));
            root.Add(generateDimensionsXTree(tree.DimensionsNode));
            root.Add(generateTimeXTree(tree.TimesNode));
            root.Add(generateTagsXTree(tree.TagsNode));
            root.Add(generateSynchronizationsXTree(tree.SyncNode));
            root.Add(generateTransportationsXTree(tree.TransportationNode));
            root.Add(generateSwitchesXTree(tree.Switch));
            root.Add(generateUpdateRatesXTree(tree.UpdateRateNode));
            // The data types generator takes the whole tree instead of a single node, because it
            // reads six separate category nodes plus the shared DataTypesNode notes.
            root.Add(generateDataTypesXTree(tree));
            // Notes come last in the file, although import reads them first, because import needs
            // every note label before it can resolve the notes attributes in other sections.
            root.Add(generateNotesXTree(tree.NotesNode));

            // save to temp file
            FddDocument.Save(Path.GetTempPath() + "\\tmp.xml");

            // validate
            if (validate == true)
                ValidationErrors = Validate(FddDocument);

            // OmText receives the serialized text. XDocument.ToString leaves out the XML
            // declaration, so this text starts at the generation comment rather than with the
            // declaration.
            OmText = FddDocument.ToString();

            // The same document stays in FddDocument, so a following Save writes exactly what was
            // returned here.
            return FddDocument;
        }

        /// <summary>
        /// Save XML file
        /// </summary>
        /// <param name="name">File Name</param>
        /// <returns></returns>
        public bool Save(string name)
        {
            // Any exception becomes false, so the caller learns only whether the write worked.
            // Calling Save before any Export leaves FddDocument null, and that case also ends in
            // the catch and returns false.
            try
            {
                // Writes the declaration, the generation comment and the root. A file already at
                // that path is replaced.
                FddDocument.Save(name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region XML Builder Helpers
        /// <summary>
        /// Create XElement
        /// </summary>
        /// <param name="name">Element name</param>
        /// <param name="value">Element value</param>
        /// <param name="notes">Element notes</param>
        /// <returns>An XElement object</returns>
        private XElement createXElement(string name, string value, Dictionary<string, BindingList<COmtNote>> notes)
        {
            // A null or empty value yields null. LINQ to XML ignores null content, so a parent
            // built with this call simply leaves the optional element out; for example, an empty
            // Version produces no version element at all.
            if (!string.IsNullOrEmpty(value))
            {
                // The notes are looked up under the element's own name. For example, name
                // "version" reads notes["version"], the key that import stores for the version
                // element.
                return new XElement(ns + name, value, createNotesAttribute(notes, name));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create XElement
        /// </summary>
        /// <param name="name">Element name</param>
        /// <param name="value">Element value</param>
        /// <param name="notes">Element notes</param>
        /// <returns>An XElement object</returns>
        private XElement createXElement(string name, string value, BindingList<COmtNote> notes)
        {
            // This overload is for entries that own a plain note list, such as a release
            // restriction, phone or enumerator value. A null list is allowed and yields no notes
            // attribute.
            if (!string.IsNullOrEmpty(value))
            {
                return new XElement(ns + name, value, createNotesAttribute(notes));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create Attribute
        /// </summary>
        /// <param name="notes">Dictionary of BindingLists of notes</param>
        /// <param name="key">Dictionary node key</param>
        /// <returns>An XAttribute object</returns>
        private XAttribute createNotesAttribute(Dictionary<string, BindingList<COmtNote>> notes, string key)
        {
            // Joins the labels of the notes stored under key, separated by single spaces. For
            // example, notes labelled n1 and n2 under "name" give notes="n1 n2". A missing key or
            // an empty list returns null, and the caller then writes no attribute.
            if (notes.ContainsKey(key) && notes[key].Count != 0)
            {
                string value = "";
                foreach (COmtNote note in notes[key])
                {
                    // Each label is followed by a space and the final one is trimmed off. Import
                    // splits the attribute on single spaces, so a label that contains a space
                    // would come back as two labels.
                    value = value + note.Name + " ";
                }
                value = value.TrimEnd(' ');
                return new XAttribute("notes", value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create Attribute
        /// </summary>
        /// <param name="noteList">BindingList of notes</param>
        /// <returns>An XAttribute object</returns>
        private XAttribute createNotesAttribute(BindingList<COmtNote> noteList)
        {
            // Same joining as the dictionary overload. The null check is needed because the
            // list-returning importNoteAttribute returns null for elements without a notes
            // attribute, and such null lists reach this method on export.
            if (noteList != null && noteList.Count != 0)
            {
                string value = "";
                foreach (COmtNote note in noteList)
                {
                    value = value + note.Name + " ";
                }
                value = value.TrimEnd(' ');
                return new XAttribute("notes", value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Add Model Identification part tree elements
        /// </summary>
        /// <param name="tree">parse tree</param>
        /// <returns>model identification section XML tree</returns>
        private XElement generateModelIdentificationXTree(COmt tree)
        {
            // The simple identification fields all share tree.Notes, keyed by element name.
            // Keywords, points of contact and references each carry their own dictionary, while
            // release restrictions, use history, phones and emails each carry a plain list.
            XName rootNode = ns + "modelIdentification";

            // The LINQ queries passed as content are enumerated into child elements, and null
            // items from empty values are dropped. The modification date is written with the
            // yyyy-MM-dd pattern, so its time of day is lost. The glyph element is built directly
            // rather than through createXElement, so it is written even when its content is empty.
            return new XElement(rootNode,
                createNotesAttribute(tree.Notes, "modelIdentification"),
                createXElement("name", tree.Name, tree.Notes),
                createXElement("type", tree.Type.ToString(), tree.Notes),
                createXElement("version", tree.Version, tree.Notes),
                createXElement("modificationDate", tree.ModificationDate.ToString("yyyy-MM-dd"), tree.Notes),
                createXElement("securityClassification", tree.SecurityClassification, tree.Notes),
                from rr in tree.ReleaseRestrictions
                select createXElement("releaseRestriction", rr.Value, rr.Notes),
                createXElement("purpose", tree.Purpose, tree.Notes),
                createXElement("applicationDomain", tree.ApplicationDomain, tree.Notes),
                createXElement("description", tree.Description, tree.Notes),
                createXElement("useLimitation", tree.UseLimitation, tree.Notes),

                from useHistory in tree.History
                select createXElement("useHistory", useHistory.Value, useHistory.Notes),

                from kw in tree.Keywords
                select
                    new XElement(ns + "keyword",
                        createNotesAttribute(kw.Notes, "keyword"),
                        createXElement("taxonomy", kw.Taxonomy, kw.Notes),
                        createXElement("keywordValue", kw.Value, kw.Notes)
                    ),

                from poc in tree.Pocs
                select new XElement(ns + "poc",
                    createNotesAttribute(poc.Notes, "poc"),
                    createXElement("pocType", poc.Type, poc.Notes),
                    createXElement("pocName", poc.Name, poc.Notes),
                    createXElement("pocOrg", poc.Organization, poc.Notes),
                    from phone in poc.Phones
                    select createXElement("pocTelephone", phone.Number, phone.Notes),
                    from email in poc.Emails
                    select createXElement("pocEmail", email.Email, email.Notes)
                    ),

                from rf in tree.References
                select new XElement(ns + "reference",
                    createNotesAttribute(rf.Notes, "reference"),
                    createXElement("type", rf.Type, rf.Notes),
                    createXElement("identification", rf.Identification, rf.Notes)
                    ),

                createXElement("other", tree.Other, tree.Notes),

                new XElement(ns + "glyph",
                    tree.Glyph.Binary,
                    createNotesAttribute(tree.Notes, "glyph"),
                    new XAttribute("href", tree.Glyph.Href),
                    new XAttribute("type", tree.Glyph.Type),
                    new XAttribute("height", tree.Glyph.Height.ToString()),
                    new XAttribute("width", tree.Glyph.Width.ToString()),
                    new XAttribute("alt", tree.Glyph.Alt)
                    )
                );
        }

        /// <summary>
        /// Add Notes section
        /// </summary>
        /// <param name="nodes">Notes node</param>
        /// <returns></returns>
        private XElement generateNotesXTree(COmtElement nodes)
        {
            // Every note gets a label element, written directly so it is present even when empty,
            // and an optional semantics element. A note's own notes attribute uses the note's
            // dictionary under the key "note".
            return new XElement(ns + "notes",
                     createNotesAttribute(nodes.Notes, "notes"),
                     from node in nodes.Children
                     select new XElement(ns + "note",
                              createNotesAttribute(node.Notes, "note"),
                              new XElement(ns + "label", node.Name),
                              createXElement("semantics", node.Semantics, node.Notes)
                              )
                     );
        }

        /// <summary>
        /// Add Update Rate section
        /// </summary>
        /// <param name="nodes">Update rates node</param>
        /// <returns></returns>
        private XElement generateUpdateRatesXTree(COmtElement nodes)
        {
            // Rate is formatted with the invariant culture and importUpdateRates parses it the
            // same way. A rate of 0.5 is therefore written as "0.5" even where the current culture
            // uses a decimal comma.
            return new XElement(ns + "updateRates",
                    createNotesAttribute(nodes.Notes, "updateRates"),
                    from node in nodes.Children
                    select new XElement(ns + "updateRate",
                            createNotesAttribute(node.Notes, "updateRate"),
                            createXElement("name", node.Name, node.Notes),
                            createXElement("rate", ((COmtUpdateRate)node).Rate.ToString(System.Globalization.CultureInfo.InvariantCulture), node.Notes),
                            createXElement("semantics", node.Semantics, node.Notes)
                          )
                   );
        }

        /// <summary>
        /// Add Synchronizations section
        /// </summary>
        /// <param name="nodes">Synchronizations node</param>
        /// <returns></returns>
        private XElement generateSynchronizationsXTree(COmtElement nodes)
        {
            // The dataType element is written only when the synchronization point references a
            // data type object. The capability element is written with the enum member name.
            return new XElement(ns + "synchronizations",
                     createNotesAttribute(nodes.Notes, "synchronizations"),
                     from node in nodes.Children
                     select new XElement(ns + "synchronizationPoint",
                              createNotesAttribute(node.Notes, "synchronizationPoint"),
                              createXElement("label", node.Name, node.Notes),
                              ((COmtSync)node).DataType != null ? createXElement("dataType", ((COmtSync)node).DataType.Name, node.Notes) : null,
                              createXElement("capability", ((COmtSync)node).Capability.ToString(), node.Notes),
                              createXElement("semantics", node.Semantics, node.Notes)
                              )
                    );
        }

        /// <summary>
        /// Add Tags section
        /// </summary>
        /// <param name="nodes">Tags node</param>
        /// <returns></returns>
        private XElement generateTagsXTree(COmtElement nodes)
        {
            // The element name is the tag's Category enum member name, and importTags parses local
            // names back into that enum ignoring case. The enum names must therefore spell the FDD
            // tag element names. The notes key is that same name.
            return new XElement(ns + "tags",
                     createNotesAttribute(nodes.Notes, "tags"),
                     from node in nodes.Children
                     select new XElement(ns + ((COmtTag)node).Category.ToString(),
                              createNotesAttribute(node.Notes, ((COmtTag)node).Category.ToString()),
                              ((COmtTag)node).DataType != null ? createXElement("dataType", ((COmtTag)node).DataType.Name, node.Notes) : null,
                              createXElement("semantics", node.Semantics, node.Notes)
                              )
                    );
        }

        /// <summary>
        /// Add Transportations section
        /// </summary>
        /// <param name="nodes">Transportations node</param>
        /// <returns></returns>
        private XElement generateTransportationsXTree(COmtElement nodes)
        {
            // The reliability enum is written as "Yes" only for Reliable and as "No" for every
            // other value. importTransportation maps "Yes" back to Reliable and any other present
            // text to BestEffort.
            return new XElement(ns + "transportations",
                     createNotesAttribute(nodes.Notes, "transportations"),
                     from node in nodes.Children
                     select new XElement(ns + "transportation",
                              createNotesAttribute(node.Notes, "transportation"),
                              createXElement("name", node.Name, node.Notes),
                              createXElement("reliable", ((COmtTransportation)node).Reliability == OmtTransportationReliability.Reliable ? "Yes" : "No", node.Notes),
                              createXElement("semantics", node.Semantics, node.Notes)
                            )
                    );
        }

        /// <summary>
        /// Add Model Time section
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns>time section XML tree</returns>
        private XElement generateTimeXTree(COmtElement nodes)
        {
            // Same pattern as the tags section. The element name comes from the time
            // representation's Category, and import parses it back case-insensitively, so the
            // names have to match the FDD time element names.
            return new XElement(ns + "time",
                     createNotesAttribute(nodes.Notes, "time"),
                     from node in nodes.Children
                     select new XElement(ns + ((COmtTimeRepresentation)node).Category.ToString(),
                              createNotesAttribute(node.Notes, ((COmtTimeRepresentation)node).Category.ToString()),
                              ((COmtTimeRepresentation)node).DataType != null ? createXElement("dataType", ((COmtTimeRepresentation)node).DataType.Name, node.Notes) : null,
                              createXElement("semantics", node.Semantics, node.Notes)
                              )
                    );
        }

        /// <summary>
        /// Add Switches section
        /// </summary>
        /// <param name="switchNode">Switches node</param>
        /// <returns></returns>
        private XElement generateSwitchesXTree(COmtSwitch switchNode)
        {
            // The switch flags are written from boolean fields, and XAttribute formats booleans as
            // lowercase "true" or "false". All switch notes share switchNode.Notes, keyed by each
            // switch element's name. The resign action goes into a resignAction attribute holding
            // the enum member name.
            return new XElement(ns + "switches",
                        createNotesAttribute(switchNode.Notes, "switches"),
                        new XElement(ns + "autoProvide",
                                createNotesAttribute(switchNode.Notes, "autoProvide"),
                                new XAttribute("isEnabled", switchNode.autoProvide)
                                ),
                        new XElement(ns + "conveyRegionDesignatorSets",
                                createNotesAttribute(switchNode.Notes, "conveyRegionDesignatorSets"),
                                new XAttribute("isEnabled", switchNode.conveyRegionDesignatorSets)
                                ),
                        new XElement(ns + "conveyProducingFederate",
                                createNotesAttribute(switchNode.Notes, "conveyProducingFederate"),
                                new XAttribute("isEnabled", switchNode.conveyProducingFederate)
                                ),
                        new XElement(ns + "attributeScopeAdvisory",
                                createNotesAttribute(switchNode.Notes, "attributeScopeAdvisory"),
                                new XAttribute("isEnabled", switchNode.attributeScopeAdvisory)
                                ),
                        new XElement(ns + "attributeRelevanceAdvisory",
                                createNotesAttribute(switchNode.Notes, "attributeRelevanceAdvisory"),
                                new XAttribute("isEnabled", switchNode.attributeRelevanceAdvisory)
                                ),
                        new XElement(ns + "objectClassRelevanceAdvisory",
                                createNotesAttribute(switchNode.Notes, "objectClassRelevanceAdvisory"),
                                new XAttribute("isEnabled", switchNode.objectClassRelevanceAdvisory)
                                ),
                        new XElement(ns + "interactionRelevanceAdvisory",
                                createNotesAttribute(switchNode.Notes, "interactionRelevanceAdvisory"),
                                new XAttribute("isEnabled", switchNode.interactionRelevanceAdvisory)
                                ),
                        new XElement(ns + "serviceReporting",
                                createNotesAttribute(switchNode.Notes, "serviceReporting"),
                                new XAttribute("isEnabled", switchNode.serviceReporting)
                                ),
                        new XElement(ns + "exceptionReporting",
                                createNotesAttribute(switchNode.Notes, "exceptionReporting"),
                                new XAttribute("isEnabled", switchNode.exceptionReporting)
                                ),
                        new XElement(ns + "delaySubscriptionEvaluation",
                                createNotesAttribute(switchNode.Notes, "delaySubscriptionEvaluation"),
                                new XAttribute("isEnabled", switchNode.delaySubscriptionEvaluation)
                                ),
                        new XElement(ns + "automaticResignAction",
                                createNotesAttribute(switchNode.Notes, "automaticResignAction"),
                                new XAttribute("resignAction", switchNode.automaticResignAction.ToString())
                                )
                        );
        }

        /// <summary>
        /// Add Service Utilization section
        /// </summary>
        /// <param name="nodes">Services node</param>
        /// <returns></returns>
        private XElement generateServiceUtilizationXTree(COmtElement nodes)
        {
            // Each service becomes an element named after the service itself, carrying section,
            // isUsed and isCallback attributes. importServices strips the namespace from that
            // element name to recover the service, so node names must be valid XML element names.
            return new XElement(ns + "serviceUtilization",
                      createNotesAttribute(nodes.Notes, "serviceUtilization"),
                      from node in nodes.Children
                      select new XElement(ns + node.Name,
                               createNotesAttribute(node.Notes, node.Name),
                               new XAttribute("section", ((COmtService)node).Section),
                               new XAttribute("isUsed", ((COmtService)node).IsUsed),
                               new XAttribute("isCallback", ((COmtService)node).IsCallback)
                               )
                     );
        }

        /// <summary>
        /// Add Dimensions section
        /// </summary>
        /// <param name="nodes">Dimensions node</param>
        /// <returns></returns>
        private XElement generateDimensionsXTree(COmtElement nodes)
        {
            // upperBound is written only when it is non-zero, so a stored bound of 0 produces no
            // element and reads back as whatever default the dimension has. The dataType element
            // is written only when a type object is referenced.
            return new XElement(ns + "dimensions",
                      createNotesAttribute(nodes.Notes, "dimensions"),
                      from node in nodes.Children
                      select new XElement(ns + "dimension",
                               createNotesAttribute(node.Notes, "dimension"),
                               createXElement("name", node.Name, node.Notes),
                               ((COmtDimension)node).DataType != null ? createXElement("dataType", ((COmtDimension)node).DataType.Name, node.Notes) : null,
                               ((COmtDimension)node).UpperBound != 0u ? createXElement("upperBound", ((COmtDimension)node).UpperBound.ToString(), node.Notes) : null,
                               createXElement("normalization", ((COmtDimension)node).NormalizationFunction, node.Notes),
                               createXElement("value", ((COmtDimension)node).Value, node.Notes)
                               )
                     );
        }

        /// <summary>
        /// Add Objects section
        /// </summary>
        /// <param name="nodes">Objects node</param>
        /// <returns></returns>
        private XElement generateObjectsXTree(COmtElement nodes)
        {

            // The variable is declared and set to null first because a lambda cannot refer to a
            // local variable inside that variable's own initializer. After the assignment the
            // lambda calls itself through this variable to recurse.
            Func<COmtElement, XElement> recursiveGenerator = null; // close on the lambda name itself.
            // The element name comes from NodeType, so object classes and attributes are told
            // apart by that value. Attribute-only children are guarded by NodeType. Sharing reads
            // COmtOC.PS for classes and casts every other node to COmtAttribute. Per-dimension
            // notes come from NotesForDimensions; a missing entry passes null and so writes no
            // attribute. Child elements follow the Children order.
            recursiveGenerator = node => new XElement(ns + node.NodeType.ToString(),
                                        createNotesAttribute(node.Notes, node.NodeType.ToString()),
                                        createXElement("name", node.Name, node.Notes),
                                        (node.NodeType == OmtNodeTypes.attribute && ((COmtAttribute)node).DataType != null) ? createXElement("dataType", ((COmtAttribute)node).DataType.Name, node.Notes) : null,
                                        (node.NodeType == OmtNodeTypes.attribute) ? createXElement("updateType", ((COmtAttribute)node).UpdateType.ToString(), node.Notes) : null,
                                        (node.NodeType == OmtNodeTypes.attribute) ? createXElement("updateCondition", ((COmtAttribute)node).UpdateCondition, node.Notes) : null,
                                        (node.NodeType == OmtNodeTypes.attribute) ? createXElement("ownership", ((COmtAttribute)node).Ownership.ToString(), node.Notes) : null,
                                        (node.NodeType == OmtNodeTypes.objectClass) ? createXElement("sharing", ((COmtOC)node).PS.ToString(), node.Notes) : createXElement("sharing", ((COmtAttribute)node).PS.ToString(), node.Notes),
                                        (node.NodeType == OmtNodeTypes.attribute && ((COmtAttribute)node).Dimensions.Count != 0) ? new XElement(ns + "dimensions",
                                                                    createNotesAttribute(node.Notes, "dimensions"),
                                                                    from COmtDimension elem in ((COmtAttribute)node).Dimensions
                                                                    select createXElement("dimension", elem.Name, ((COmtAttribute)node).NotesForDimensions.ContainsKey(elem) ? ((COmtAttribute)node).NotesForDimensions[elem] : null)
                                                                ) : null,
                                        (node.NodeType == OmtNodeTypes.attribute) ? createXElement("transportation", ((COmtAttribute)node).Transportation.Name, node.Notes) : null,
                                        (node.NodeType == OmtNodeTypes.attribute) ? createXElement("order", ((COmtAttribute)node).Order.ToString(), node.Notes) : null,
                                        createXElement("semantics", node.Semantics, node.Notes),
                                        from child in node.Children select recursiveGenerator(child)
                                    );

            // Only the direct children of the objects node are passed in, and the recursion
            // produces every nested class and attribute beneath them.
            return new XElement(ns + "objects",
                      createNotesAttribute(nodes.Notes, "objects"),
                      from node in nodes.Children select recursiveGenerator(node)
                    );
        }

        /// <summary>
        /// Add Interactions section
        /// </summary>
        /// <param name="nodes">Interactions node</param>
        /// <returns></returns>
        private XElement generateInteractionsXTree(COmtElement nodes)
        {
            // Same self-reference setup as in the objects generator, so the lambda can call itself
            // for nested interaction classes.
            Func<COmtElement, XElement> recursiveGenerator = null; // close on the lambda name itself.
            // For interaction classes this writes sharing, dimensions, transportation and order;
            // for parameters it writes only dataType. Dimension notes come from
            // NotesForDimensions, keyed by the dimension object. The dimensions wrapper's notes
            // come from the class dictionary under "dimensions", which is where
            // buildInteractionTree stores them.
            recursiveGenerator = node => new XElement(ns + node.NodeType.ToString(),
                                            createNotesAttribute(node.Notes, node.NodeType.ToString()),
                                            createXElement("name", node.Name, node.Notes),
                                            (node.NodeType == OmtNodeTypes.interactionClass) ?
                                                createXElement("sharing", ((COmtIC)node).PS.ToString(), node.Notes) : null,
                                            (node.NodeType == OmtNodeTypes.interactionClass && ((COmtIC)node).Dimensions.Count != 0) ?
                                                new XElement(ns + "dimensions",
                                                    createNotesAttribute(node.Notes, "dimensions"),
                                                    from COmtDimension elem in ((COmtIC)node).Dimensions
                                                    select createXElement("dimension", elem.Name, ((COmtIC)node).NotesForDimensions.ContainsKey(elem) ? ((COmtIC)node).NotesForDimensions[elem] : null)
                                                ) : null,
                                            (node.NodeType == OmtNodeTypes.interactionClass) ?
                                                createXElement("transportation", ((COmtIC)node).Transportation.Name, node.Notes) : null,
                                            (node.NodeType == OmtNodeTypes.interactionClass) ?
                                                createXElement("order", ((COmtIC)node).Order.ToString(), node.Notes) : null,
                                            (node.NodeType == OmtNodeTypes.parameter && ((COmtParameter)node).DataType != null) ?
                                                createXElement("dataType", ((COmtParameter)node).DataType.Name, node.Notes) : null,
                                            createXElement("semantics", node.Semantics, node.Notes),
                                            from child in node.Children select recursiveGenerator(child)
                                        );

            // The recursion over the interactions node's direct children produces the whole class
            // hierarchy with its parameters.
            return new XElement(ns + "interactions",
                          createNotesAttribute(nodes.Notes, "interactions"),
                          from node in nodes.Children select recursiveGenerator(node)
                        );
        }

        /// <summary>
        /// Add Data Types section
        /// </summary>
        /// <param name="dataTypeTree">Data Type Tree</param>
        /// <returns></returns>
        private XElement generateDataTypesXTree(COmt dataTypeTree)
        {
            // The dataTypes wrapper's notes come from DataTypesNode under the key "dataTypes".
            // Each category subsection is then appended to it.
            XElement dataTypesNode = new XElement(ns + "dataTypes", createNotesAttribute(dataTypeTree.DataTypesNode.Notes, "dataTypes"));

            // Append order fixes the order of the six subsections in the output, which is the
            // order the schema's dataTypes sequence expects.
            dataTypesNode.Add(generateRepsXtree(dataTypeTree.BasicDataRepresentationsNode));
            dataTypesNode.Add(generateSimpleDtXtree(dataTypeTree.SimpleDataTypesNode));
            dataTypesNode.Add(generateEnumDtXtree(dataTypeTree.EnumeratedDataTypesNode));
            dataTypesNode.Add(generateArrayDtXtree(dataTypeTree.ArrayDataTypesNode));
            dataTypesNode.Add(generateFixedDtXtree(dataTypeTree.FixedRecordDataTypesNode));
            dataTypesNode.Add(generateVariantDtXtree(dataTypeTree.VariantRecordDataTypesNode));
            return dataTypesNode;
        }

        /// <summary>
        /// Generate xTree for Representations
        /// </summary>
        /// <param name="nodes">Data representations</param>
        /// <returns></returns>
        private XElement generateRepsXtree(COmtElement nodes)
        {
            // Size is written only when it is greater than zero, so an unset or zero size produces
            // no element. Endian is written with its enum member name, which import parses back
            // case-sensitively.
            return new XElement(ns + "basicDataRepresentations",
                        createNotesAttribute(nodes.Notes, "basicDataRepresentations"),
                        from node in nodes.Children
                        select new XElement(ns + "basicData",
                                   createNotesAttribute(node.Notes, "basicData"),
                                   createXElement("name", node.Name, node.Notes),
                                   ((COmtBasicDataRepresentation)node).Size > 0 ? createXElement("size", ((COmtBasicDataRepresentation)node).Size.ToString(), node.Notes) : null,
                                   createXElement("interpretation", ((COmtBasicDataRepresentation)node).Interpretation, node.Notes),
                                   createXElement("endian", ((COmtBasicDataRepresentation)node).Endian.ToString(), node.Notes),
                                   createXElement("encoding", ((COmtBasicDataRepresentation)node).Encoding, node.Notes)
                                   )
                        );
        }

        /// <summary>
        /// Generate xTree for Simple Data Types
        /// </summary>
        /// <param name="nodes">Simple Data Types</param>
        /// <returns></returns>
        private XElement generateSimpleDtXtree(COmtElement nodes)
        {
            // The representation is written by the name of the referenced basic representation.
            // When the reference is null, the element is left out.
            return new XElement(ns + "simpleDataTypes",
                        createNotesAttribute(nodes.Notes, "simpleDataTypes"),
                        from node in nodes.Children
                        select
                            new XElement(ns + "simpleData",
                                createNotesAttribute(node.Notes, "simpleData"),
                                createXElement("name", node.Name, node.Notes),
                                ((COmtSimpleDataType)node).Representation != null ? createXElement("representation", ((COmtSimpleDataType)node).Representation.Name, node.Notes) : null,
                                createXElement("units", ((COmtSimpleDataType)node).Units, node.Notes),
                                createXElement("resolution", ((COmtSimpleDataType)node).Resolution, node.Notes),
                                createXElement("accuracy", ((COmtSimpleDataType)node).Accuracy, node.Notes),
                                createXElement("semantics", node.Semantics, node.Notes)
                                )
                        );
        }

        /// <summary>
        /// Generate xTree for Enumerated Data Types
        /// </summary>
        /// <param name="nodes">Enumerated Data Types</param>
        /// <returns></returns>
        private XElement generateEnumDtXtree(COmtElement nodes)
        {
            // An enumerator's Value holds its values joined by commas and is split back into one
            // value element per piece. For example, "0,1" becomes two value elements, "0" and "1".
            // Each value's notes come from NotesForValues under the value text. An empty Value
            // yields one empty piece, which createXElement drops.
            return new XElement(ns + "enumeratedDataTypes",
                        createNotesAttribute(nodes.Notes, "enumeratedDataTypes"),
                        from node in nodes.Children
                        select
                            new XElement(ns + "enumeratedData",
                                createNotesAttribute(node.Notes, "enumeratedData"),
                                createXElement("name", node.Name, node.Notes),
                                ((COmtEnumeratedDataType)node).Representation != null ? createXElement("representation", ((COmtEnumeratedDataType)node).Representation.Name, node.Notes) : null,
                                createXElement("semantics", node.Semantics, node.Notes),
                                from enumerator in ((COmtEnumeratedDataType)node).Enumerations
                                select new XElement(ns + "enumerator",
                                    createNotesAttribute(enumerator.Notes, "enumerator"),
                                    createXElement("name", enumerator.Name, enumerator.Notes),
                                    from val in Regex.Split(enumerator.Value, ",") select createXElement("value", val, enumerator.NotesForValues.ContainsKey(val) ? enumerator.NotesForValues[val] : null)
                                    )
                                )
                         );
        }

        /// <summary>
        /// Generate xTree for Array Data Types
        /// </summary>
        /// <param name="nodes">Array Data Types</param>
        /// <returns></returns>
        private XElement generateArrayDtXtree(COmtElement nodes)
        {
            // Cardinality and encoding are written as the stored strings. dataType is written by
            // name when a type object is referenced.
            return new XElement(ns + "arrayDataTypes",
                        createNotesAttribute(nodes.Notes, "arrayDataTypes"),
                        from node in nodes.Children
                        select new XElement(ns + "arrayData",
                            createNotesAttribute(node.Notes, "arrayData"),
                            createXElement("name", node.Name, node.Notes),
                            ((COmtArrayDataType)node).DataType != null ? createXElement("dataType", ((COmtArrayDataType)node).DataType.Name, node.Notes) : null,
                            createXElement("cardinality", ((COmtArrayDataType)node).Cardinality, node.Notes),
                            createXElement("encoding", ((COmtArrayDataType)node).Encoding, node.Notes),
                            createXElement("semantics", node.Semantics, node.Notes)
                            )
                        );
        }

        /// <summary>
        /// Generate xTree for Fixed Record Data Types
        /// </summary>
        /// <param name="nodes">Fixed Record Data Types</param>
        /// <returns></returns>
        private XElement generateFixedDtXtree(COmtElement nodes)
        {
            // Each field carries its own notes dictionary, so field-level notes are read from
            // field.Notes rather than from the record's dictionary.
            return new XElement(ns + "fixedRecordDataTypes",
                        createNotesAttribute(nodes.Notes, "fixedRecordDataTypes"),
                        from node in nodes.Children
                        select new XElement(ns + "fixedRecordData",
                                createNotesAttribute(node.Notes, "fixedRecordData"),
                                createXElement("name", node.Name, node.Notes),
                                createXElement("encoding", ((COmtFixedRecDataType)node).Encoding, node.Notes),
                                createXElement("semantics", node.Semantics, node.Notes),
                                from field in ((COmtFixedRecDataType)node).Fields
                                select new XElement(ns + "field",
                                    createNotesAttribute(field.Notes, "field"),
                                    createXElement("name", field.Name, field.Notes),
                                    field.DataType != null ? createXElement("dataType", field.DataType.Name, field.Notes) : null,
                                    createXElement("semantics", field.Semantics, field.Notes)
                                    )
                                )
                        );
        }

        /// <summary>
        /// Generate xTree for Variant Record Data Types
        /// </summary>
        /// <param name="nodes">Variant Record Data Types</param>
        /// <returns></returns>
        private XElement generateVariantDtXtree(COmtElement nodes)
        {
            // Children are emitted as discriminant, dataType, the alternatives, encoding, then
            // semantics. Each alternative uses its own notes dictionary.
            return new XElement(ns + "variantRecordDataTypes",
                        createNotesAttribute(nodes.Notes, "variantRecordDataTypes"),
                        from node in nodes.Children
                        select new XElement(ns + "variantRecordData",
                                createNotesAttribute(node.Notes, "variantRecordData"),
                                createXElement("name", node.Name, node.Notes),
                                createXElement("discriminant", ((COmtVariantRecDataType)node).Discriminant, node.Notes),
                                ((COmtVariantRecDataType)node).DataType != null ? createXElement("dataType", ((COmtVariantRecDataType)node).DataType.Name, node.Notes) : null,
                                from alt in ((COmtVariantRecDataType)node).Alternatives
                                select new XElement(ns + "alternative",
                                    createNotesAttribute(alt.Notes, "alternative"),
                                    createXElement("enumerator", alt.Enumerator, alt.Notes),
                                    createXElement("name", alt.Name, alt.Notes),
                                    alt.DataType != null ? createXElement("dataType", alt.DataType.Name, alt.Notes) : null,
                                    createXElement("semantics", alt.Semantics, alt.Notes)
                                    ),
                                createXElement("encoding", ((COmtVariantRecDataType)node).Encoding, node.Notes),
                                createXElement("semantics", node.Semantics, node.Notes)
                                )
                        );

        }
        #endregion

        #region XML Validator

        /// <summary>
        /// XML Validation
        /// </summary>
        /// <param name="doc">Document to validate</param>
        public string Validate(XDocument doc)
        {
            // The shared list is emptied first, so errors from an earlier run are not counted
            // again.
            validationErrors.Clear();

            // Schema
            XmlSchemaSet schema = new XmlSchemaSet();


            try
            {
                // The schema file is expected under the executing assembly's folder. If it is missing a
                // message is shown and the document is reported as not validated.
                schema.Add(null, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + SimGe.Properties.Strings.TemplateFile1516Fdd);
            }
            catch (FileNotFoundException exc)
            {
                // After the message box, the method returns an explanation instead of throwing, so
                // Import and Export continue with this text in ValidationErrors. Only
                // FileNotFoundException is handled here; other schema loading errors propagate to
                // the caller.
                SimGeMessageBox.Show(System.Environment.NewLine + "The template file (" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                          + "\\" + SimGe.Properties.Strings.TemplateFile1516Fdd + ") is not found in the SimGe templates folder." +
                          System.Environment.NewLine + System.Environment.NewLine + exc.Message, MessageBoxImage.Error, "SimGe FDD Importer");
                return "The FDD file is not validated, because the \"" + "IEEE1516-FDD-2010.xsd" + "\" schema is not found.";
            }
            
            // Because a ValidationEventHandler is attached, schema errors go to ValidationCallBack
            // instead of being thrown, so one run collects every error rather than stopping at the
            // first.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = schema;
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
            // The document is saved to the temporary file and then read back through the
            // validating reader. Line and column numbers in the messages therefore refer to that
            // saved copy, not to the file the user opened.
            doc.Save(Path.GetTempPath() + "\\tmp.xml");
            XmlReader reader = XmlReader.Create(Path.GetTempPath() + "\\tmp.xml", settings);
            while (reader.Read()) ;
            // Each Read call validates the next node and fires the callback for any problem, so
            // the empty loop above drives the whole validation. Close then releases the temporary
            // file.
            reader.Close();

            string errs = "";
            int n = 0;

            // With no collected errors, a fixed success sentence is returned instead of a list.
            if (validationErrors.Count == 0)
            {
                return "The FDD file is succesfully validated with \"" + "IEEE1516-FDD-2010.xsd" + "\" schema.";
            }

            foreach (string error in validationErrors)
            {
                // Errors are numbered from 1, with a blank line after each. For example, two
                // errors give "1. first", a blank line, "2. second", and a blank line.
                errs = errs + (++n) + ". " + error + System.Environment.NewLine + System.Environment.NewLine;
            }

            return errs;
        }

        /// <summary>
        /// Callback function for XML validation
        /// </summary>
        /// <param name="args"></param>
        void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            validationErrors.Add(string.Format("{0}: {1} [Ln {2} Col {3}]", new object[]{ args.Severity, args.Exception.Message, args.Exception.LineNumber, args.Exception.LinePosition })); 

        }

        #endregion

        #region XML Parser Helpers
        /// <summary>
        /// Parse XML File.
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void buildParseTree(XElement tree)
        {
            // Clear Platform-related nodes
            OmParseTree.ReleaseRestrictions.Clear();
            // These identification lists are emptied together with the release restrictions so
            // that entries already in the tree do not mix with the imported ones. Other sections
            // are not cleared here; they are merged into or appended to what the tree already
            // holds.
            OmParseTree.History.Clear();
            OmParseTree.Keywords.Clear();
            OmParseTree.Pocs.Clear();
            OmParseTree.References.Clear();

            // Notes must come first, because every later helper looks up notes attribute labels in
            // NotesNode by name.
            importNotes(tree);

            // Model Identification Part
            importOmIdentificationPart(tree);

            // Data types are loaded before dimensions, objects, interactions, time, tags and
            // synchronizations, because all of those look up data types by name.
            importDatatypes(tree);

            // Dimensions precede objects and interactions, which look up each listed dimension in
            // DimensionsNode.
            importDimensions(tree);

            // Transportations precede objects and interactions, which look up their transportation
            // in TransportationNode.
            importTransportation(tree);

            importObjects(tree);

            importInteractions(tree);

            importTimeRepresentation(tree);

            importTags(tree);

            importSync(tree);

            importUpdateRates(tree);

            // Switches and services refer to nothing parsed earlier except notes, so they can run
            // last.
            importSwitches(tree);

            importServices(tree);

        }

        /// <summary>
        /// Import note attribute
        /// </summary>
        /// <param name="notes">Notes dictionary</param>
        /// <param name="xElement">Element</param>
        private void importNoteAttribute(Dictionary<string, BindingList<COmtNote>> notes, XElement xElement)
        {
            // Adds an entry only when the element has a notes attribute, keyed by the element's
            // local name. Dictionary.Add throws ArgumentException if that key is already present,
            // for example when two elements with the same local name both carry notes into the
            // same dictionary.
            BindingList<COmtNote> notesList = new BindingList<COmtNote>();

            if (xElement.Attribute("notes") != null)
            {
                // Splitting on a single space turns "n1 n2" into n1 and n2. Each label is then
                // looked up among the notes already appended by importNotes.
                foreach (string s in Regex.Split(xElement.Attribute("notes").Value, " "))
                {
                    notesList.Add((COmtNote)OmParseTree.NotesNode.GetChildByName(s));
                }
                notes.Add(xElement.Name.LocalName, notesList);
            }
        }

        /// <summary>
        /// Import note attribute
        /// </summary>
        /// <param name="xElement">Element</param>
        private BindingList<COmtNote> importNoteAttribute(XElement xElement)
        {
            // Returns null rather than an empty list when there is no notes attribute. Owners
            // without notes therefore keep a null list, which createNotesAttribute(BindingList)
            // accepts on export.
            BindingList<COmtNote> notesList = new BindingList<COmtNote>();

            if (xElement.Attribute("notes") != null)
            {
                foreach (string s in Regex.Split(xElement.Attribute("notes").Value, " "))
                {
                    notesList.Add((COmtNote)OmParseTree.NotesNode.GetChildByName(s));
                }
                return notesList;
            }

            return null;
        }

        /// <summary>
        /// Import note attributes in all the child elements
        /// </summary>
        /// <param name="notes">Notes dictionary</param>
        /// <param name="xElement">Element</param>
        private void importNoteAttributes(Dictionary<string, BindingList<COmtNote>> notes, XElement xElement)
        {
            // Records the element's own notes and then those of each direct child, each under its
            // local name. For example, a keyword whose taxonomy element has notes gets them under
            // "taxonomy". Grandchildren are not visited.
            importNoteAttribute(notes, xElement);
            foreach (XElement xEl in xElement.Elements())
            {
                BindingList<COmtNote> notesList = new BindingList<COmtNote>();

                if (xEl.Attribute("notes") != null)
                {
                    foreach (string s in Regex.Split(xEl.Attribute("notes").Value, " "))
                    {
                        notesList.Add((COmtNote)OmParseTree.NotesNode.GetChildByName(s));
                    }
                    notes.Add(xEl.Name.LocalName, notesList);
                }

            }
        }

         /// <summary>
        /// Import Model Identification part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importOmIdentificationPart(XElement tree)
        {
            // import root element's note attribute (if any)
            importNoteAttribute(OmParseTree.Notes, tree);

            // The whole modelIdentification section is optional. Without it the tree keeps its
            // existing identification values, apart from the lists buildParseTree already emptied.
            XElement modelIdNode = tree.Element(_namespace + "modelIdentification");
            if (modelIdNode != null)
            {
                importNoteAttribute(OmParseTree.Notes, modelIdNode);

                // Each optional field is copied only when present, and its notes go into
                // tree.Notes under the field's element name, the same key that export reads.
                if (modelIdNode.Element(_namespace + "name") != null)
                {
                    OmParseTree.Name = (string)modelIdNode.Element(_namespace + "name");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "name"));
                }

                if (modelIdNode.Element(_namespace + "type") != null)
                {
                    // Enum.Parse is case-sensitive here, so the type text must match an OmtType
                    // member name exactly. Other text throws and ends the import.
                    OmParseTree.Type = (OmtType)Enum.Parse(typeof(OmtType), (string)modelIdNode.Element(_namespace + "type"));
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "type"));
                }

                if (modelIdNode.Element(_namespace + "version") != null)
                {
                    OmParseTree.Version = (string)modelIdNode.Element(_namespace + "version");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "version"));
                }

                if (modelIdNode.Element(_namespace + "modificationDate") != null)
                {
                    // The date text is parsed with DateTime.Parse, which uses the current
                    // culture's rules.
                    OmParseTree.ModificationDate = System.DateTime.Parse((string)modelIdNode.Element(_namespace + "modificationDate"));
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "modificationDate"));
                }
                else
                {
                    // A missing date is replaced with the current time, so a later Export writes
                    // today's date.
                    OmParseTree.ModificationDate = System.DateTime.Now;
                }

                if (modelIdNode.Element(_namespace + "securityClassification") != null)
                {
                    OmParseTree.SecurityClassification = (string)modelIdNode.Element(_namespace + "securityClassification");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "securityClassification"));
                }

                // ReleaseRestrictions
                if (modelIdNode.Element(_namespace + "releaseRestriction") != null)
                {
                    // Each restriction becomes its own entry with its own note list, which stays
                    // null when the element has no notes.
                    foreach (XElement restNode in modelIdNode.Elements(_namespace + "releaseRestriction"))
                    {
                        CStringEntry entry = new CStringEntry(restNode.Value);
                        entry.Notes = importNoteAttribute(restNode);
                        OmParseTree.ReleaseRestrictions.Add(entry);
                    }
                }

                // Unlike the neighbouring fields, purpose is skipped when its element is empty as
                // well as when it is missing, so an empty purpose element leaves the existing
                // Purpose unchanged.
                if (!string.IsNullOrEmpty((string)modelIdNode.Element(_namespace + "purpose")))
                {
                    OmParseTree.Purpose = (string)modelIdNode.Element(_namespace + "purpose");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "purpose"));
                }

                if (modelIdNode.Element(_namespace + "applicationDomain") != null)
                {
                    OmParseTree.ApplicationDomain = (string)modelIdNode.Element(_namespace + "applicationDomain");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "applicationDomain"));
                }

                if (modelIdNode.Element(_namespace + "description") != null)
                {
                    OmParseTree.Description = (string)modelIdNode.Element(_namespace + "description");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "description"));
                }

                if (modelIdNode.Element(_namespace + "useLimitation") != null)
                {
                    OmParseTree.UseLimitation = (string)modelIdNode.Element(_namespace + "useLimitation");
                    importNoteAttribute(OmParseTree.Notes, modelIdNode.Element(_namespace + "useLimitation"));
                }

                // History
                if (modelIdNode.Element(_namespace + "useHistory") != null)
                {
                    foreach (XElement historyNode in modelIdNode.Elements(_namespace + "useHistory"))
                    {
                        CStringEntry entry = new CStringEntry(historyNode.Value);
                        entry.Notes = importNoteAttribute(historyNode);
                        OmParseTree.History.Add(entry);
                    }
                }


                // Keywords
                if (modelIdNode.Element(_namespace + "keyword") != null)
                {
                    foreach (XElement kwNode in modelIdNode.Elements(_namespace + "keyword"))
                    {
                        // A missing taxonomy or keywordValue child gives null for that part. The
                        // notes of the keyword and of its children all go into the keyword's own
                        // dictionary.
                        COmtKeyword newKw = new COmtKeyword((string)kwNode.Element(_namespace + "taxonomy"), (string)kwNode.Element(_namespace + "keywordValue"));
                        importNoteAttributes(newKw.Notes, kwNode);
                        OmParseTree.Keywords.Add(newKw);
                    }
                }

                // POCs
                if (modelIdNode.Element(_namespace + "poc") != null)
                {
                    foreach (XElement pocNode in modelIdNode.Elements(_namespace + "poc"))
                    {
                        // Every point of contact keeps its notes in its own dictionary, keyed by
                        // the poc, pocType, pocName and pocOrg element names.
                        COmtPoc newPoc = new COmtPoc();
                        importNoteAttribute(newPoc.Notes, pocNode);

                        XElement pocType = pocNode.Element(_namespace + "pocType");
                        if (pocType != null)
                        {
                            newPoc.Type = pocType.Value;
                            importNoteAttribute(newPoc.Notes, pocType);

                        }

                        if (pocNode.Element(_namespace + "pocName") != null)
                        {
                            newPoc.Name = (string)pocNode.Element(_namespace + "pocName");
                            importNoteAttribute(newPoc.Notes, pocNode.Element(_namespace + "pocName"));
                        }

                        if (pocNode.Element(_namespace + "pocOrg") != null)
                        {
                            newPoc.Organization = (string)pocNode.Element(_namespace + "pocOrg");
                            importNoteAttribute(newPoc.Notes, pocNode.Element(_namespace + "pocOrg"));
                        }

                        if (pocNode.Element(_namespace + "pocTelephone") != null)
                        {
                            // Each telephone number becomes its own entry carrying its own note
                            // list, and the same is done for emails below.
                            IEnumerable<XElement> phoneNodes = pocNode.Elements(_namespace + "pocTelephone");
                            foreach (XElement phoneNode in phoneNodes)
                            {
                                newPoc.Phones.Add(new CPhone(phoneNode.Value, importNoteAttribute(phoneNode)));
                            }
                        }

                        if (pocNode.Element(_namespace + "pocEmail") != null)
                        {
                            IEnumerable<XElement> emailNodes = pocNode.Elements(_namespace + "pocEmail");
                            foreach (XElement emailNode in emailNodes)
                            {
                                newPoc.Emails.Add(new CEmail(emailNode.Value, importNoteAttribute(emailNode)));
                            }
                        }

                        OmParseTree.Pocs.Add(newPoc);
                    }
                }

                // References
                if (modelIdNode.Element(_namespace + "reference") != null)
                {
                    foreach (XElement refNode in modelIdNode.Elements(_namespace + "reference"))
                    {
                        // Reference type and identification come from their child elements, and
                        // their notes go into the reference's own dictionary.
                        CReference newRef = new CReference((string)refNode.Element(_namespace + "type"), (string)refNode.Element(_namespace + "identification"));
                        importNoteAttributes(newRef.Notes, refNode);

                        OmParseTree.References.Add(newRef);
                    }
                }

                // Other
                XElement other = modelIdNode.Element(_namespace + "other");
                // Other is copied as plain text, and its notes are stored under "other".
                if (other != null)
                {
                    OmParseTree.Other = other.Value;
                    importNoteAttribute(OmParseTree.Notes, other);
                }

                // Glyph
                XElement glyphNode = modelIdNode.Element(_namespace + "glyph");
                if (glyphNode != null)
                {
                    // The glyph's text content is stored as Binary, and each attribute that is
                    // present overwrites the current value. Absent attributes keep whatever the
                    // tree already had.
                    OmParseTree.Glyph.Binary = glyphNode.Value;
                    importNoteAttribute(OmParseTree.Notes, glyphNode);

                    if (glyphNode.Attribute("type") != null)
                    {
                        OmParseTree.Glyph.Type = (string)glyphNode.Attribute("type");
                    }

                    if (glyphNode.Attribute("alt") != null)
                    {
                        OmParseTree.Glyph.Alt = (string)glyphNode.Attribute("alt");
                    }

                    if (glyphNode.Attribute("href") != null)
                    {
                        OmParseTree.Glyph.Href = (string)glyphNode.Attribute("href");
                    }

                    if (glyphNode.Attribute("height") != null)
                    {
                        // Height and width are parsed as 16-bit integers. Non-numeric text throws
                        // FormatException, and values outside -32768 to 32767 throw
                        // OverflowException; both end the import.
                        OmParseTree.Glyph.Height = Int16.Parse((string)glyphNode.Attribute("height"));
                    }

                    if (glyphNode.Attribute("width") != null)
                    {
                        OmParseTree.Glyph.Width = Int16.Parse((string)glyphNode.Attribute("width"));
                    }
                }
            }
        }

        /// <summary>
        /// Import Service utilization part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importServices(XElement tree)
        {
            // Every child element of serviceUtilization is treated as a service, whatever its
            // name.
            XElement serviceUtilNode = tree.Element(_namespace + "serviceUtilization");

            if (serviceUtilNode != null)
            {
                importNoteAttribute(OmParseTree.ServicesNode.Notes, serviceUtilNode);
                IEnumerable<XElement> servNodes = serviceUtilNode.Elements();
                foreach (XElement servNode in servNodes)
                {
                    string name = servNode.Name.ToString();
                    // Name.ToString returns "{namespace}local", and the text after the closing
                    // brace is the service name. With no namespace, IndexOf returns -1, so
                    // Substring(0) keeps the whole name; for example,
                    // "{ns}joinFederationExecution" gives "joinFederationExecution".
                    string serviceName = name.Substring(name.IndexOf("}") + 1);

                    // A known service is updated in place on every child whose name matches. An
                    // unknown one is created and appended, so services missing from the
                    // initialized tree are still kept.
                    if (OmParseTree.ServicesNode.Contains(serviceName))
                    {
                        foreach (COmtService node in OmParseTree.ServicesNode.Children)
                        {
                            if (node.Name == serviceName)
                            {
                                importNoteAttributes(node.Notes, servNode);

                                if (servNode.Attribute("section") != null)
                                {
                                    node.Section = (string)servNode.Attribute("section");
                                }

                                if (servNode.Attribute("isUsed") != null)
                                {
                                    // Convert.ToBoolean accepts "true" or "false" in any letter
                                    // case. Other text throws FormatException and ends the import.
                                    node.IsUsed = Convert.ToBoolean((string)servNode.Attribute("isUsed"));
                                }

                                if (servNode.Attribute("isCallback") != null)
                                {
                                    node.IsCallback = Convert.ToBoolean((string)servNode.Attribute("isCallback"));
                                }
                            }
                        }
                    }
                    else
                    {
                        COmtService nodeNew = new COmtService();

                        nodeNew.Name = serviceName;
                        importNoteAttributes(nodeNew.Notes, servNode);

                        if (servNode.Attribute("section") != null)
                        {
                            nodeNew.Section = (string)servNode.Attribute("section");
                        }
                        if (servNode.Attribute("isUsed") != null)
                        {
                            nodeNew.IsUsed = Convert.ToBoolean((string)servNode.Attribute("isUsed"));
                        }
                        if (servNode.Attribute("isCallback") != null)
                        {
                            nodeNew.IsCallback = Convert.ToBoolean((string)servNode.Attribute("isCallback"));
                        }

                        OmParseTree.ServicesNode.AppendChild(nodeNew);
                    }
                }
            }
        }

        /// <summary>
        /// Import Object Model part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importObjects(XElement tree)
        {
            // Only top-level objectClass elements are taken here. Nested classes are reached
            // through the recursion in buildObjectTree.
            XElement objectsNode = tree.Element(_namespace + "objects");

            if (objectsNode != null)
            {
                importNoteAttribute(OmParseTree.ObjectsNode.Notes, objectsNode);
                IEnumerable<XElement> objNodes = objectsNode.Elements(_namespace + "objectClass");
                foreach (XElement objNode in objNodes)
                {
                    buildObjectTree(OmParseTree.ObjectsNode, objNode);
                }
            }
        }

        /// <summary>
        /// Build an Object tree
        /// </summary>
        /// <param name="current">Parsing tree node</param>
        /// <param name="element">Current node to be parsed</param>
        private void buildObjectTree(COmtElement current, XElement element)
        {
            // Builds one class node from element, attaches its attributes, then recurses into the
            // nested classes. current is the tree node the class belongs under.
            COmtOC subTree = new COmtOC();

            importNoteAttribute(subTree.Notes, element);
            subTree.NodeType = OmtNodeTypes.objectClass;

            XElement nameNode = element.Element(_namespace + "name");
            // Each objectClass needs a name child, because nameNode is used without a null check.
            importNoteAttribute(subTree.Notes, nameNode);
            subTree.Name = nameNode.Value;

            XElement sharing = element.Element(_namespace + "sharing");
            if (sharing != null)
            {
                importNoteAttribute(subTree.Notes, sharing);
                subTree.PS = getPS(sharing.Value);
            }

            XElement semantics = element.Element(_namespace + "semantics");
            if (semantics != null)
            {
                subTree.Semantics = semantics.Value;
                importNoteAttribute(subTree.Notes, semantics);
            }

            // If current has no HLAobjectRoot child, the parsed class is appended, is flagged
            // BuiltIn when it is named HLAobjectRoot, and becomes the parent for what follows.
            // Otherwise the parsed class is not added at all, whatever its name: the existing
            // HLAobjectRoot takes over its notes and receives its attributes and subclasses.
            if (!current.Contains("HLAobjectRoot"))
            {
                if (subTree.Name == "HLAobjectRoot")
                {
                    subTree.ElementType = OmtElementTypes.BuiltIn;
                }

                current.AppendChild(subTree);
                current = subTree;
            }
            else
            {
                current = current.GetChildByName("HLAobjectRoot");
                // The existing root's notes are replaced by the parsed class's notes, not merged
                // with them.
                current.Notes = subTree.Notes;
            }

            IEnumerable<XElement> attrs = element.Elements(_namespace + "attribute");
            foreach (XElement attrib in attrs)
            {
                COmtAttribute attribNode = new COmtAttribute();
                // The attribute's own notes and those of its direct children, such as dataType,
                // dimensions or sharing, all go into the attribute's dictionary under each
                // element's name.
                importNoteAttributes(attribNode.Notes, attrib);
                attribNode.NodeType = OmtNodeTypes.attribute;

                attribNode.Name = (string)attrib.Element(_namespace + "name");

                if (attribNode.Name == "HLAprivilegeToDeleteObject")
                {
                    attribNode.ElementType = OmtElementTypes.BuiltIn;
                }

                XElement dataTypeNode = attrib.Element(_namespace + "dataType");
                if ( dataTypeNode != null )
                {
                    // The name is looked up across all data types. When it is not found, a warning
                    // is shown and the attribute keeps a null DataType; the import carries on.
                    attribNode.DataType = (COmtDataType) OmParseTree.DataTypesNode.GetChildByName(dataTypeNode.Value);
                    if (attribNode.DataType == null)
                    {
                        SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + dataTypeNode.Value + ") is not found for attribute ("
                            + attribNode.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                    }
                }

                XElement updateType = attrib.Element(_namespace + "updateType");
                if (updateType != null)
                {
                    // Update type and ownership are parsed case-sensitively, so the text must
                    // match the enum member names exactly.
                    attribNode.UpdateType = (OmtUpdateType)Enum.Parse(typeof(OmtUpdateType), updateType.Value);
                }

                attribNode.UpdateCondition = (string)attrib.Element(_namespace + "updateCondition");

                XElement ownership = attrib.Element(_namespace + "ownership");
                if (ownership != null)
                {
                    attribNode.Ownership = (OmtOwnershipType)Enum.Parse(typeof(OmtOwnershipType), ownership.Value);
                }

                // A missing sharing element passes null, and getPS maps null to Neither.
                attribNode.PS = getPS((string)attrib.Element(_namespace + "sharing"));

                attribNode.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName((string)attrib.Element(_namespace + "transportation"));
                // Order is parsed ignoring case, so "Receive" and "receive" give the same member.
                attribNode.Order = (OmtOrderType)Enum.Parse(typeof(OmtOrderType), (string)attrib.Element(_namespace + "order"), true);
                attribNode.Semantics = (string)attrib.Element(_namespace + "semantics");

                // RoutingSpace is cleared for every imported attribute.
                attribNode.RoutingSpace = null;

                // Each listed dimension is looked up by name, added to Dimensions, and its notes
                // are keyed by the dimension object. Listing the same dimension twice makes
                // NotesForDimensions.Add throw on the repeated key.
                if (attrib.Element(_namespace + "dimensions") != null)
                {
                    IEnumerable<XElement> dimensionNames = attrib.Element(_namespace + "dimensions").Elements(_namespace + "dimension");
                    foreach (XElement dimension in dimensionNames)
                    {
                        COmtDimension tmpDim = (COmtDimension)OmParseTree.DimensionsNode.GetChildByName(dimension.Value);
                        attribNode.Dimensions.Add(tmpDim);
                        attribNode.NotesForDimensions.Add(tmpDim, importNoteAttribute(dimension));
                        // add dimension/notes pairs to dictionary<Element, BindingList<COmtNote>>
                    }
                }

                // Add to built-in tree if it is not a dublicate
                if (!current.Contains(attribNode.Name))
                {
                    // When a child with this name already exists, the existing child keeps its
                    // values and the parsed attribute is dropped.
                    current.AppendChild(attribNode);
                }
            }

            // Parse child nodes
            IEnumerable<XElement> children = element.Elements(_namespace + "objectClass");
            foreach (XElement child in children)
            {
                // Nested classes go under current, which is either the class just appended or the
                // existing HLAobjectRoot the parsed class was merged into.
                buildObjectTree(current, child);
            }
        }

        /// <summary>
        /// Import Interaction Model part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importInteractions(XElement tree)
        {
            // Same structure as importObjects, with interactionClass elements handled by
            // buildInteractionTree.
            XElement interactionsNode = tree.Element(_namespace + "interactions");

            if (interactionsNode != null)
            {
                importNoteAttribute(OmParseTree.InteractionsNode.Notes, interactionsNode);
                IEnumerable<XElement> intNodes = interactionsNode.Elements(_namespace + "interactionClass");
                foreach (XElement intNode in intNodes)
                {
                    buildInteractionTree(OmParseTree.InteractionsNode, intNode);
                }
            }
        }

        /// <summary>
        /// Build an Interaction tree
        /// </summary>
        /// <param name="current">Parsing tree node</param>
        /// <param name="element">Current node to be parsed</param>
        private void buildInteractionTree(COmtElement current, XElement element)
        {
            // Mirrors buildObjectTree for interaction classes: notes, name, sharing, semantics,
            // transportation, order and dimensions come first, then the merge decision, then
            // parameters and subclasses.
            COmtIC subTree = new COmtIC();
            importNoteAttribute(subTree.Notes, element);
            subTree.NodeType = OmtNodeTypes.interactionClass;

            XElement nameNode = element.Element(_namespace + "name");
            importNoteAttribute(subTree.Notes, nameNode);
            subTree.Name = nameNode.Value;

            XElement sharing = element.Element(_namespace + "sharing");
            if (sharing != null)
            {
                importNoteAttribute(subTree.Notes, sharing);
                subTree.PS = getPS(sharing.Value);
            }

            XElement semantics = element.Element(_namespace + "semantics");
            if (semantics != null)
            {
                subTree.Semantics = semantics.Value;
                importNoteAttribute(subTree.Notes, semantics);
            }

            XElement transportation = element.Element(_namespace + "transportation");
            if (transportation != null)
            {
                // The transportation is looked up by name among the transportations already
                // imported.
                subTree.Transportation = (COmtTransportation)OmParseTree.TransportationNode.GetChildByName(transportation.Value);
                importNoteAttribute(subTree.Notes, transportation);
            }

            XElement order = element.Element(_namespace + "order");
            if (order != null)
            {
                // Order is parsed ignoring case, as it is for attributes.
                subTree.Order = (OmtOrderType)Enum.Parse(typeof(OmtOrderType), order.Value, true);
                importNoteAttribute(subTree.Notes, order);
            }

            if (element.Element(_namespace + "dimensions") != null)
            {
                // The notes of the dimensions wrapper are kept in the class dictionary under
                // "dimensions", the key generateInteractionsXTree reads.
                importNoteAttribute(subTree.Notes, element.Element(_namespace + "dimensions"));
                IEnumerable<XElement> dimensionNames = element.Element(_namespace + "dimensions").Elements(_namespace + "dimension");
                foreach (XElement dimension in dimensionNames)
                {
                    COmtDimension tmpDim = (COmtDimension)OmParseTree.DimensionsNode.GetChildByName(dimension.Value);
                    subTree.Dimensions.Add(tmpDim);
                    // Notes are keyed by the dimension object. A dimension listed twice makes Add
                    // throw on the repeated key.
                    subTree.NotesForDimensions.Add(tmpDim, importNoteAttribute(dimension));
                }
            }

            // Same merge rule as for object classes. If HLAinteractionRoot already exists under
            // current, the parsed class is dropped, the existing root's notes are replaced with
            // the parsed class's notes, and it receives the parameters and subclasses.
            if (!current.Contains("HLAinteractionRoot"))
            {
                if (subTree.Name == "HLAinteractionRoot")
                {
                    subTree.ElementType = OmtElementTypes.BuiltIn;
                }

                current.AppendChild(subTree);
                current = subTree;
            }
            else
            {
                current = current.GetChildByName("HLAinteractionRoot");
                current.Notes = subTree.Notes;
            }

            IEnumerable<XElement> parameters = element.Elements(_namespace + "parameter");
            foreach (XElement parameter in parameters)
            {
                COmtParameter parameterNode = new COmtParameter();
                importNoteAttributes(parameterNode.Notes, parameter);
                parameterNode.NodeType = OmtNodeTypes.parameter;

                parameterNode.Name = (string)parameter.Element(_namespace + "name");

                XElement parameterDataType = parameter.Element(_namespace + "dataType");
                if (parameterDataType != null)
                {
                    parameterNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName(parameterDataType.Value);
                    if (parameterNode.DataType == null)
                    {
                        SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + parameterDataType.Value + ") is not found for parameter ("
                            + parameterNode.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                    }
                }
                parameterNode.Semantics = (string)parameter.Element(_namespace + "semantics");

                // Parameters are appended without checking for an existing name, unlike
                // attributes, so a parameter name that already exists yields a second child.
                current.AppendChild(parameterNode);
            }

            // Parse child nodes
            IEnumerable<XElement> children = element.Elements(_namespace + "interactionClass");
            foreach (XElement child in children)
            {
                // Subclasses go under the class just appended or under the existing
                // HLAinteractionRoot.
                buildInteractionTree(current, child);
            }
        }

        /// <summary>
        /// Import Dimensions section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importDimensions(XElement tree)
        {
            // Each dimension element becomes a new node appended to DimensionsNode, with no check
            // for an existing name.
            XElement dimensionNode = tree.Element(_namespace + "dimensions");

            if (dimensionNode != null)
            {
                importNoteAttribute(OmParseTree.DimensionsNode.Notes, dimensionNode);
                IEnumerable<XElement> dits = dimensionNode.Elements(_namespace + "dimension");
                foreach (XElement dit in dits)
                {
                    COmtDimension dimNode = new COmtDimension();
                    importNoteAttributes(dimNode.Notes, dit);
                    dimNode.NodeType = OmtNodeTypes.DIMENSION;

                    dimNode.Name = (string)dit.Element(_namespace + "name");
                    // These two dimension names are flagged as Mom elements.
                    if (dimNode.Name == "HLAfederate" || dimNode.Name == "HLAserviceGroup")
                    {
                        dimNode.ElementType = OmtElementTypes.Mom;
                    }
                    XElement dimDataType = dit.Element(_namespace + "dataType");
                    if (dimDataType != null)
                    {
                        // A dimension's data type is searched only among simple data types and
                        // then enumerated data types. A name found in neither list produces a
                        // warning and leaves DataType null.
                        if (OmParseTree.SimpleDataTypesNode.Contains((string)dit.Element(_namespace + "dataType")))
                        {
                            dimNode.DataType = (COmtDataType)OmParseTree.SimpleDataTypesNode.GetChildByName((string)dit.Element(_namespace + "dataType"));
                        }
                        else if (OmParseTree.EnumeratedDataTypesNode.Contains((string)dit.Element(_namespace + "dataType")))
                        {
                            dimNode.DataType = (COmtDataType)OmParseTree.EnumeratedDataTypesNode.GetChildByName((string)dit.Element(_namespace + "dataType"));
                        }
                        else
                        {
                            SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + (string)dit.Element(_namespace + "dataType") + ") is not found for dimension ("
                                + dimNode.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                        }
                    }

                    // The upper bound is parsed only when the element is present. UInt32.Parse
                    // rejects negative or non-numeric text with an exception that ends the import.
                    if ((string)dit.Element(_namespace + "upperBound") != null)
                    {
                        dimNode.UpperBound = UInt32.Parse(dit.Element(_namespace + "upperBound").Value);
                    }

                    if ((string)dit.Element(_namespace + "normalization") != null)
                    {
                        dimNode.NormalizationFunction = (string)dit.Element(_namespace + "normalization");
                    }

                    if ((string)dit.Element(_namespace + "value") != null)
                    {
                        dimNode.Value = (string)dit.Element(_namespace + "value");
                    }

                    OmParseTree.DimensionsNode.AppendChild(dimNode);
                }
            }
        }

        /// <summary>
        /// Import Model Time section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importTimeRepresentation(XElement tree)
        {
            // Every child element of the time element is treated as a time representation named by
            // its local name.
            XElement modelTimeNode = tree.Element(_namespace + "time");

            if (modelTimeNode != null)
            {
                importNoteAttribute(OmParseTree.TimesNode.Notes, modelTimeNode);
                IEnumerable<XElement> times = modelTimeNode.Elements();
                foreach (XElement time in times)
                {
                    string name = time.Name.ToString();
                    // The local name is parsed into OmtTimeCategory ignoring case. A name that
                    // matches no member throws ArgumentException and ends the import.
                    OmtTimeCategory value = (OmtTimeCategory)Enum.Parse(typeof(OmtTimeCategory), name.Substring(name.IndexOf("}") + 1), true);

                    // When a child with that local name already exists, every child with the same
                    // category is updated in place. Otherwise a new node is created.
                    if (OmParseTree.TimesNode.Contains(name.Substring(name.IndexOf("}") + 1)))
                    {
                        foreach (COmtTimeRepresentation node in OmParseTree.TimesNode.Children)
                        {
                            if (node.Category == value)
                            {
                                importNoteAttributes(node.Notes, time);

                                if (time.Element(_namespace + "dataType") != null)
                                {
                                    node.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)time.Element(_namespace + "dataType"));
                                    if (node.DataType == null)
                                    {
                                        SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + (string)time.Element(_namespace + "dataType") + ") is not found for time representation ("
                                            + node.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                                    }
                                }

                                if (time.Element(_namespace + "semantics") != null)
                                {
                                    node.Semantics = (string)time.Element(_namespace + "semantics");
                                }
                            }
                        }
                    }
                    else
                    {
                        // New time representation nodes get no warning when the data type is not
                        // found, unlike the update branch above, and simply keep a null DataType.
                        COmtTimeRepresentation timeNode = new COmtTimeRepresentation();
                        timeNode.Category = value;
                        importNoteAttributes(timeNode.Notes, time);

                        if (time.Element(_namespace + "dataType") != null)
                        {
                            timeNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)time.Element(_namespace + "dataType"));
                        }

                        if (time.Element(_namespace + "semantics") != null)
                        {
                            timeNode.Semantics = (string)time.Element(_namespace + "semantics");
                        }

                        OmParseTree.TimesNode.AppendChild(timeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Import Tags section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importTags(XElement tree)
        {
            // Same structure as importTimeRepresentation, with the local name parsed into
            // OmtTagsType.
            XElement tagsNode = tree.Element(_namespace + "tags");

            if (tagsNode != null)
            {
                importNoteAttribute(OmParseTree.TagsNode.Notes, tagsNode);
                IEnumerable<XElement> tags = tagsNode.Elements();

                foreach (XElement tag in tags)
                {
                    string name = tag.Name.ToString();
                    // The tag element's local name is parsed ignoring case. An unknown tag name
                    // throws ArgumentException.
                    OmtTagsType value = (OmtTagsType)Enum.Parse(typeof(OmtTagsType), name.Substring(name.IndexOf("}") + 1), true);

                    if (OmParseTree.TagsNode.Contains(name.Substring(name.IndexOf("}") + 1)))
                    {
                        foreach (COmtTag node in OmParseTree.TagsNode.Children)
                        {
                            if (node.Category == value)
                            {
                                importNoteAttributes(node.Notes, tag);

                                if (tag.Element(_namespace + "dataType") != null)
                                {
                                    node.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)tag.Element(_namespace + "dataType"));
                                    if (node.DataType == null)
                                    {
                                        SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + (string)tag.Element(_namespace + "dataType") + ") is not found for tag ("
                                            + node.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                                    }
                                }

                                if (tag.Element(_namespace + "semantics") != null)
                                {
                                    node.Semantics = (string)tag.Element(_namespace + "semantics");
                                }

                            }
                        }
                    }
                    else
                    {
                        // A tag category not already in the tree is created and appended, with a
                        // warning when its data type name is not found.
                        COmtTag tagNode = new COmtTag();
                        tagNode.Category = value;
                        importNoteAttributes(tagNode.Notes, tag);

                        if (tag.Element(_namespace + "dataType") != null)
                        {
                            tagNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)tag.Element(_namespace + "dataType"));
                            if (tagNode.DataType == null)
                            {
                                SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + (string)tag.Element(_namespace + "dataType") + ") is not found for tag ("
                                + tagNode.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                            }
                        }

                        if (tag.Element(_namespace + "semantics") != null)
                        {
                            tagNode.Semantics = (string)tag.Element(_namespace + "semantics");
                        }

                        OmParseTree.TagsNode.AppendChild(tagNode);
                    }
                }
            }
        }

        /// <summary>
        /// Import Synchronizations section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importSync(XElement tree)
        {
            // Each synchronizationPoint becomes a new node appended to SyncNode. Its label becomes
            // the node's name.
            XElement syncPointsNode = tree.Element(_namespace + "synchronizations");

            if (syncPointsNode != null)
            {
                importNoteAttribute(OmParseTree.SyncNode.Notes, syncPointsNode);
                IEnumerable<XElement> synchPoints = syncPointsNode.Elements(_namespace + "synchronizationPoint");
                foreach (XElement synchPoint in synchPoints)
                {
                    COmtSync synchNode = new COmtSync();
                    importNoteAttributes(synchNode.Notes, synchPoint);

                    synchNode.NodeType = OmtNodeTypes.Sync;
                    synchNode.Name = (string)synchPoint.Element(_namespace + "label");

                    if (synchPoint.Element(_namespace + "capability") != null)
                    {
                        // Capability is parsed case-sensitively, so the text must match an
                        // OmtSyncCapability member name exactly.
                        synchNode.Capability = (OmtSyncCapability)Enum.Parse(typeof(OmtSyncCapability), (string)synchPoint.Element(_namespace + "capability"));
                    }

                    if (synchPoint.Element(_namespace + "dataType") != null)
                    {
                        synchNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)synchPoint.Element(_namespace + "dataType"));
                        // A data type text of "NA" that is not found produces no warning. Any
                        // other name that is not found produces one, and either way DataType stays
                        // null.
                        if (synchNode.DataType == null && (string)synchPoint.Element(_namespace + "dataType") != "NA")
                        {
                            SimGeMessageBox.Show(System.Environment.NewLine + "The data type (" + (string)synchPoint.Element(_namespace + "dataType") + ") is not found for sync ("
                                + synchNode.Name + ")." , MessageBoxImage.Exclamation, "SimGe FDD Importer");
                        }
                    }

                    if (synchPoint.Element(_namespace + "semantics") != null)
                    {
                        synchNode.Semantics = (string)synchPoint.Element(_namespace + "semantics");
                    }

                    OmParseTree.SyncNode.AppendChild(synchNode);
                }
            }
        }

        /// <summary>
        /// Import Transportations section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importTransportation(XElement tree)
        {
            // Each transportation element becomes a new node appended to TransportationNode.
            XElement transportsNode = tree.Element(_namespace + "transportations");

            if (transportsNode != null)
            {
                importNoteAttribute(OmParseTree.TransportationNode.Notes, transportsNode);
                IEnumerable<XElement> transports = transportsNode.Elements(_namespace + "transportation");
                foreach (XElement transport in transports)
                {
                    COmtTransportation transpNode = new COmtTransportation();
                    importNoteAttributes(transpNode.Notes, transport);
                    transpNode.Name = (string)transport.Element(_namespace + "name");

                    // The two standard transportation names are flagged BuiltIn.
                    if (transpNode.Name == "HLAreliable" || transpNode.Name == "HLAbestEffort")
                    {
                        transpNode.ElementType = OmtElementTypes.BuiltIn;
                    }

                    // The cast gives null for a missing reliable element, and null differs from
                    // "", so a missing element sets BestEffort. An empty element skips this block
                    // and keeps the default. Only the exact text "Yes" gives Reliable.
                    if ((string)transport.Element(_namespace + "reliable") != "")
                    {
                        if ((string)transport.Element(_namespace + "reliable") == "Yes")
                        {
                            transpNode.Reliability = OmtTransportationReliability.Reliable;
                        }
                        else
                        {
                            transpNode.Reliability = OmtTransportationReliability.BestEffort;
                        }
                    }

                    // A missing semantics element also passes this check and stores null. Only an
                    // empty element leaves Semantics as it was.
                    if ((string)transport.Element(_namespace + "semantics") != "")
                    {
                        transpNode.Semantics = (string)transport.Element(_namespace + "semantics");
                    }

                    OmParseTree.TransportationNode.AppendChild(transpNode);
                }
            }
        }

        /// <summary>
        /// Import Update Rates section
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importUpdateRates(XElement tree)
        {
            // Each updateRate element becomes a new node appended to UpdateRateNode.
            XElement intervalsNode = tree.Element(_namespace + "updateRates");

            if (intervalsNode != null)
            {
                importNoteAttribute(OmParseTree.UpdateRateNode.Notes, intervalsNode);
                IEnumerable<XElement> intervals = intervalsNode.Elements(_namespace + "updateRate");
                foreach (XElement interval in intervals)
                {
                    COmtUpdateRate rateNode = new COmtUpdateRate();
                    importNoteAttributes(rateNode.Notes, interval);

                    rateNode.Name = (string)interval.Element(_namespace + "name");
                    // Rates are parsed with the invariant culture, so "2.5" means two and a half
                    // whatever the machine's locale.
                    rateNode.Rate = Decimal.Parse((string)interval.Element(_namespace + "rate"), System.Globalization.CultureInfo.InvariantCulture);

                    if ((string)interval.Element(_namespace + "semantics") != "")
                    {
                        rateNode.Semantics = (string)interval.Element(_namespace + "semantics");
                    }

                    OmParseTree.UpdateRateNode.AppendChild(rateNode);
                }
            }
        }

        /// <summary>
        /// Import Switches part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importSwitches(XElement tree)
        {
            XElement switchesNode = tree.Element(_namespace + "switches");

            if (switchesNode != null)
            {
                // The switches element's notes are stored under "switches" and each child's notes
                // under its own name, matching the keys generateSwitchesXTree reads.
                importNoteAttributes(OmParseTree.Switch.Notes, switchesNode);

                string name;
                foreach (XElement xEl in switchesNode.Elements())
                {
                    name = xEl.Name.ToString();

                    // Dispatch is on the local name. Child elements with unrecognized names are
                    // ignored.
                    if (name.Substring(name.IndexOf("}") + 1) == "autoProvide")
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, which covers
                        // the lowercase text that export writes.
                        OmParseTree.Switch.autoProvide = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "conveyRegionDesignatorSets")
                    {
                        OmParseTree.Switch.conveyRegionDesignatorSets = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "conveyProducingFederate")
                    {
                        OmParseTree.Switch.conveyProducingFederate = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "attributeScopeAdvisory")
                    {
                        OmParseTree.Switch.attributeScopeAdvisory = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "attributeRelevanceAdvisory")
                    {
                        OmParseTree.Switch.attributeRelevanceAdvisory = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "objectClassRelevanceAdvisory")
                    {
                        OmParseTree.Switch.objectClassRelevanceAdvisory = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "interactionRelevanceAdvisory")
                    {
                        OmParseTree.Switch.interactionRelevanceAdvisory = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "serviceReporting")
                    {
                        OmParseTree.Switch.serviceReporting = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "exceptionReporting")
                    {
                        OmParseTree.Switch.exceptionReporting = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "delaySubscriptionEvaluation")
                    {
                        OmParseTree.Switch.delaySubscriptionEvaluation = Boolean.Parse(xEl.Attribute("isEnabled").Value.ToString());
                    }
                    else if (name.Substring(name.IndexOf("}") + 1) == "automaticResignAction")
                    {
                        // The resign action is parsed ignoring case, from the resignAction
                        // attribute rather than isEnabled.
                        OmParseTree.Switch.automaticResignAction = (ResignAction)Enum.Parse(typeof(ResignAction), xEl.Attribute("resignAction").Value.ToString(), true);
                    }
                }
            }
        }

        /// <summary>
        /// Import Notes part
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importNotes(XElement tree)
        {
            // Notes are built before any other section, because every notes attribute elsewhere is
            // resolved against these labels.
            XElement notesNode = tree.Element(_namespace + "notes");

            if (notesNode != null)
            {
                IEnumerable<XElement> notes = notesNode.Elements(_namespace + "note");

                COmtNote tmpNote;
                foreach (XElement note in notes)
                {
                    tmpNote = new COmtNote();
                    // The label becomes the note's name, which is the key every notes attribute
                    // refers to.
                    tmpNote.Name = (string)note.Element(_namespace + "label");
                    // A note labelled MOM1 is flagged as a Mom element.
                    if (tmpNote.Name == "MOM1")
                    {
                        tmpNote.ElementType = OmtElementTypes.Mom;
                    }

                    // A missing semantics element casts to null, which passes this check and
                    // stores null. Only an empty element leaves Semantics unset.
                    if ((string)note.Element(_namespace + "semantics") != "")
                    {
                        tmpNote.Semantics = (string)note.Element(_namespace + "semantics");
                    }
                    OmParseTree.NotesNode.AppendChild(tmpNote);
                }

                // Notes follow generation,
                // so, second loop is needed for notes/attributes

                {

                    // A note's own notes attribute can name notes that appear later in the file,
                    // which only exist once the first loop has appended every label. The query is
                    // enumerated again here over the same elements.
                    foreach (XElement note in notes)
                    {
                        // The note created in the first pass is found again by its label, and its
                        // dictionary receives the notes of the note element and of its children.
                        importNoteAttributes(OmParseTree.NotesNode.GetChildByName((string)note.Element(_namespace + "label")).Notes, note);
                    }

                }

                // The notes element's own notes attribute is resolved last, after every label
                // exists.
                importNoteAttribute(OmParseTree.NotesNode.Notes, notesNode);
            }
        }

        /// <summary>
        /// Import Data Type Tree
        /// </summary>
        /// <param name="tree">XML tree</param>
        private void importDatatypes(XElement tree)
        {
            // Categories are read in a fixed order: basic representations first, because simple
            // and enumerated types look up their representation by name, and array and fixed
            // record types last, because their unresolved names are retried at the end.
            XElement dataTypesNode = tree.Element(_namespace + "dataTypes");

            if (dataTypesNode != null)
            {
                importNoteAttribute(OmParseTree.DataTypesNode.Notes, dataTypesNode);
                XElement representationsNode = dataTypesNode.Element(_namespace + "basicDataRepresentations");

                if (representationsNode != null)
                {
                    importNoteAttribute(OmParseTree.BasicDataRepresentationsNode.Notes, representationsNode);
                    IEnumerable<XElement> reps = representationsNode.Elements(_namespace + "basicData");
                    foreach (XElement rep in reps)
                    {
                        // Each basic representation becomes a new node. Fields whose element is
                        // empty keep their defaults.
                        COmtBasicDataRepresentation repNode = new COmtBasicDataRepresentation();
                        importNoteAttributes(repNode.Notes, rep);
                        repNode.Name = (string)rep.Element(_namespace + "name");

                        if ((string)rep.Element(_namespace + "size") != "")
                        {
                            repNode.Size = Int32.Parse((string)rep.Element(_namespace + "size"));
                        }

                        if ((string)rep.Element(_namespace + "interpretation") != "")
                        {
                            repNode.Interpretation = (string)rep.Element(_namespace + "interpretation");
                        }

                        if ((string)rep.Element(_namespace + "endian") != "")
                        {
                            // Endian is parsed case-sensitively, so the text must match an
                            // OmtEndianType member name exactly.
                            repNode.Endian = (OmtEndianType)Enum.Parse(typeof(OmtEndianType), (string)rep.Element(_namespace + "endian"));
                        }

                        if ((string)rep.Element(_namespace + "encoding") != "")
                        {
                            repNode.Encoding = (string)rep.Element(_namespace + "encoding");
                        }

                        OmParseTree.BasicDataRepresentationsNode.AppendChild(repNode);
                    }
                }

                {
                    XElement simpleDatatypeNode = dataTypesNode.Element(_namespace + "simpleDataTypes");

                    if (simpleDatatypeNode != null)
                    {
                        importNoteAttribute(OmParseTree.SimpleDataTypesNode.Notes, simpleDatatypeNode);
                        IEnumerable<XElement> sds = simpleDatatypeNode.Elements(_namespace + "simpleData");
                        foreach (XElement sd in sds)
                        {
                            COmtSimpleDataType sdNode = new COmtSimpleDataType();
                            importNoteAttributes(sdNode.Notes, sd);
                            sdNode.Name = (string)sd.Element(_namespace + "name");

                            if ((string)sd.Element(_namespace + "representation") != "")
                            {
                                // The representation is looked up only among basic
                                // representations, which are all appended by this point.
                                sdNode.Representation = (COmtBasicDataRepresentation)OmParseTree.BasicDataRepresentationsNode.GetChildByName((string)sd.Element(_namespace + "representation"));
                            }

                            if ((string)sd.Element(_namespace + "units") != "")
                            {
                                sdNode.Units = (string)sd.Element(_namespace + "units");
                            }

                            if ((string)sd.Element(_namespace + "resolution") != "")
                            {
                                sdNode.Resolution = (string)sd.Element(_namespace + "resolution");
                            }

                            if ((string)sd.Element(_namespace + "accuracy") != "")
                            {
                                sdNode.Accuracy = (string)sd.Element(_namespace + "accuracy");
                            }

                            if ((string)sd.Element(_namespace + "semantics") != "")
                            {
                                sdNode.Semantics = (string)sd.Element(_namespace + "semantics");
                            }

                            OmParseTree.SimpleDataTypesNode.AppendChild(sdNode);
                        }
                    }


                    {
                        XElement enumeratedDatatypeNode = dataTypesNode.Element(_namespace + "enumeratedDataTypes");

                        if (enumeratedDatatypeNode != null)
                        {
                            importNoteAttribute(OmParseTree.EnumeratedDataTypesNode.Notes, enumeratedDatatypeNode);
                            IEnumerable<XElement> ets = enumeratedDatatypeNode.Elements(_namespace + "enumeratedData");
                            foreach (XElement et in ets)
                            {
                                COmtEnumeratedDataType etNode = new COmtEnumeratedDataType();
                                // An enumerated type collects the notes of itself, its name,
                                // representation and semantics into one dictionary, each under its
                                // element name.
                                importNoteAttribute(etNode.Notes, et);

                                XElement nameNode = et.Element(_namespace + "name");
                                importNoteAttribute(etNode.Notes, nameNode);
                                // Each enumeratedData needs a name child, because nameNode is used
                                // without a null check.
                                etNode.Name = nameNode.Value;

                                XElement representationNode = et.Element(_namespace + "representation");
                                if (representationNode != null)
                                {
                                    importNoteAttribute(etNode.Notes, representationNode);
                                    etNode.Representation = (COmtBasicDataRepresentation)OmParseTree.BasicDataRepresentationsNode.GetChildByName(representationNode.Value);
                                }

                                XElement semanticsNode = et.Element(_namespace + "semantics");
                                if (semanticsNode != null)
                                {
                                    etNode.Semantics = semanticsNode.Value;
                                    importNoteAttribute(etNode.Notes, semanticsNode);
                                }

                                IEnumerable<XElement> enumerators = et.Elements(_namespace + "enumerator");
                                foreach (XElement enumerator in enumerators)
                                {
                                    Enumerator enumNode = new Enumerator();
                                    importNoteAttribute(enumNode.Notes, enumerator);

                                    XElement enameNode = enumerator.Element(_namespace + "name");
                                    importNoteAttribute(enumNode.Notes, enameNode);
                                    enumNode.Name = enameNode.Value;

                                    IEnumerable<XElement> values = enumerator.Elements(_namespace + "value");
                                    foreach (XElement value in values)
                                    {
                                        // Values are joined with a trailing comma, which is
                                        // trimmed after the loop. For example, values 0 and 1 give
                                        // "0,", then "0,1,", then "0,1". NotesForValues is keyed
                                        // by the value text, so a repeated value makes Add throw,
                                        // and a value containing a comma is split into pieces on
                                        // export.
                                        enumNode.Value = enumNode.Value + value.Value + ",";
                                        enumNode.NotesForValues.Add(value.Value, importNoteAttribute(value));
                                    }
                                    enumNode.Value = enumNode.Value.TrimEnd(',');
                                    etNode.Enumerations.Add(enumNode);
                                }

                                OmParseTree.EnumeratedDataTypesNode.AppendChild(etNode);
                            }
                        }

                        {
                            XElement arrayDatatypeNode = dataTypesNode.Element(_namespace + "arrayDataTypes");

                            if (arrayDatatypeNode != null)
                            {
                                importNoteAttribute(OmParseTree.ArrayDataTypesNode.Notes, arrayDatatypeNode);
                                IEnumerable<XElement> ats = arrayDatatypeNode.Elements(_namespace + "arrayData");
                                foreach (XElement at in ats)
                                {
                                    COmtArrayDataType atNode = new COmtArrayDataType();
                                    importNoteAttributes(atNode.Notes, at);
                                    atNode.Name = (string)at.Element(_namespace + "name");

                                    if ((string)at.Element(_namespace + "dataType") != "")
                                    {
                                        try
                                        {
                                            // The element type may be defined later in the file,
                                            // so the lookup can return null. The name is then kept
                                            // in BrokenDataTypeName for the retry pass after all
                                            // categories are loaded.
                                            atNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)at.Element(_namespace + "dataType"));
                                            if (atNode.DataType == null)
                                            {
                                                atNode.BrokenDataTypeName = (string)at.Element(_namespace + "dataType");
                                            }
                                        }
                                        catch (InvalidCastException exc)
                                        {
                                            // InvalidCastException means the name matched a node
                                            // that is not a COmtDataType. The name is looked up
                                            // again only for the message, and DataType stays null.
                                            SimGeMessageBox.Show(System.Environment.NewLine + "Casting Error for " + OmParseTree.DataTypesNode.GetChildByName((string)at.Element(_namespace + "dataType")).Name +
                                                " in " + atNode.Name + System.Environment.NewLine + System.Environment.NewLine + exc.Message, MessageBoxImage.Error, "SimGe FDD Importer");
                                        }
                                    }

                                    if ((string)at.Element(_namespace + "cardinality") != "")
                                    {
                                        atNode.Cardinality = (string)at.Element(_namespace + "cardinality");
                                    }

                                    if ((string)at.Element(_namespace + "encoding") != "")
                                    {
                                        atNode.Encoding = (string)at.Element(_namespace + "encoding");
                                    }

                                    if ((string)at.Element(_namespace + "semantics") != "")
                                    {
                                        atNode.Semantics = (string)at.Element(_namespace + "semantics");
                                    }

                                    OmParseTree.ArrayDataTypesNode.AppendChild(atNode);
                                }
                            }


                            {
                                XElement fixedDatatypeNode = dataTypesNode.Element(_namespace + "fixedRecordDataTypes");

                                if (fixedDatatypeNode != null)
                                {
                                    importNoteAttribute(OmParseTree.FixedRecordDataTypesNode.Notes, fixedDatatypeNode);
                                    IEnumerable<XElement> fts = fixedDatatypeNode.Elements(_namespace + "fixedRecordData");
                                    foreach (XElement ft in fts)
                                    {
                                        // A fixed record's own notes, and those of its name,
                                        // encoding and semantics, go into one dictionary. Each
                                        // field gets its own dictionary.
                                        COmtFixedRecDataType ftNode = new COmtFixedRecDataType();
                                        importNoteAttribute(ftNode.Notes, ft);

                                        XElement nameNode = ft.Element(_namespace + "name");
                                        importNoteAttribute(ftNode.Notes, nameNode);
                                        ftNode.Name = nameNode.Value;

                                        XElement fenc = ft.Element(_namespace + "encoding");
                                        if (fenc != null)
                                        {
                                            importNoteAttribute(ftNode.Notes, fenc);
                                            ftNode.Encoding = (string)ft.Element(_namespace + "encoding");
                                        }

                                        XElement semanticsNode = ft.Element(_namespace + "semantics");
                                        if (semanticsNode != null)
                                        {
                                            ftNode.Semantics = semanticsNode.Value;
                                            importNoteAttribute(ftNode.Notes, semanticsNode);
                                        }

                                        IEnumerable<XElement> fields = ft.Elements(_namespace + "field");
                                        foreach (XElement field in fields)
                                        {
                                            RecordField fieldNode = new RecordField();
                                            importNoteAttributes(fieldNode.Notes, field);
                                            fieldNode.Name = (string)field.Element(_namespace + "name");

                                            if ((string)field.Element(_namespace + "dataType") != "")
                                            {
                                                // As with arrays, a field type that is not yet
                                                // loaded leaves DataType null and records the name
                                                // for the retry pass.
                                                fieldNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)field.Element(_namespace + "dataType"));
                                                if (fieldNode.DataType == null)
                                                {
                                                    fieldNode.BrokenDataTypeName = (string)field.Element(_namespace + "dataType");
                                                }
                                            }
                                            fieldNode.Semantics = (string)field.Element(_namespace + "semantics");
                                            ftNode.Fields.Add(fieldNode);
                                        }

                                        OmParseTree.FixedRecordDataTypesNode.AppendChild(ftNode);
                                    }
                                }

                                {
                                    XElement variantDatatypeNode = dataTypesNode.Element(_namespace + "variantRecordDataTypes");

                                    if (variantDatatypeNode != null)
                                    {
                                        importNoteAttribute(OmParseTree.VariantRecordDataTypesNode.Notes, variantDatatypeNode);
                                        IEnumerable<XElement> vts = variantDatatypeNode.Elements(_namespace + "variantRecordData");
                                        foreach (XElement vt in vts)
                                        {
                                            // Variant records are read last. Their notes, name,
                                            // discriminant, dataType, encoding and semantics share
                                            // one dictionary, and each alternative has its own.
                                            COmtVariantRecDataType vtNode = new COmtVariantRecDataType();
                                            importNoteAttribute(vtNode.Notes, vt);

                                            XElement nameNode = vt.Element(_namespace + "name");
                                            importNoteAttribute(vtNode.Notes, nameNode);
                                            vtNode.Name = nameNode.Value;

                                            XElement discriminantNode = vt.Element(_namespace + "discriminant");
                                            if (discriminantNode != null)
                                            {
                                                importNoteAttribute(vtNode.Notes, discriminantNode);
                                                vtNode.Discriminant = discriminantNode.Value;
                                            }

                                            XElement dataTypeNode = vt.Element(_namespace + "dataType");
                                            if (dataTypeNode != null)
                                            {
                                                importNoteAttribute(vtNode.Notes, dataTypeNode);
                                                // The variant's own data type is looked up only
                                                // among enumerated types and is cast to
                                                // COmtEnumeratedDataType.
                                                vtNode.DataType = (COmtEnumeratedDataType)OmParseTree.EnumeratedDataTypesNode.GetChildByName(dataTypeNode.Value);
                                            }
                                            IEnumerable<XElement> alternatives = vt.Elements(_namespace + "alternative");
                                            foreach (XElement alternative in alternatives)
                                            {
                                                Alternative alterNode = new Alternative();
                                                importNoteAttributes(alterNode.Notes, alternative);
                                                alterNode.Enumerator = (string)alternative.Element(_namespace + "enumerator");
                                                alterNode.Name = (string)alternative.Element(_namespace + "name");
                                                if ((string)alternative.Element(_namespace + "dataType") != "")
                                                {
                                                    // Alternative types are resolved at once, without
                                                    // the retry pass that arrays and fields get, so only
                                                    // types appended before this point are found.
                                                    alterNode.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName((string)alternative.Element(_namespace + "dataType"));
                                                }
                                                alterNode.Semantics = (string)alternative.Element(_namespace + "semantics");
                                                vtNode.Alternatives.Add(alterNode);
                                            }

                                            XElement encodingNode = vt.Element(_namespace + "encoding");
                                            if (encodingNode != null)
                                            {
                                                importNoteAttribute(vtNode.Notes, encodingNode);
                                                vtNode.Encoding = (string)vt.Element(_namespace + "encoding");
                                            }

                                            XElement semanticsNode = vt.Element(_namespace + "semantics");
                                            if (semanticsNode != null)
                                            {
                                                vtNode.Semantics = semanticsNode.Value;
                                                importNoteAttribute(vtNode.Notes, semanticsNode);
                                            }

                                            OmParseTree.VariantRecordDataTypesNode.AppendChild(vtNode);
                                        }
                                    }


                                    // resolve data types
                                    foreach (COmtArrayDataType arrayDataType in OmParseTree.ArrayDataTypesNode.Children)
                                    {
                                        // Retry pass: each array still lacking a type looks up its
                                        // recorded name again now that all six categories are
                                        // loaded. If the name is still not found, DataType stays
                                        // null.
                                        if (arrayDataType.DataType == null)
                                        {
                                            try
                                            {
                                                arrayDataType.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName(arrayDataType.BrokenDataTypeName);
                                            }
                                            catch (InvalidCastException exc)
                                            {
                                                SimGeMessageBox.Show(System.Environment.NewLine + "Casting Error for " + OmParseTree.DataTypesNode.GetChildByName(arrayDataType.BrokenDataTypeName).Name +
                                                    System.Environment.NewLine + System.Environment.NewLine + exc.Message, MessageBoxImage.Error, "SimGe FDD Importer");
                                            }
                                        }
                                    }

                                    // The same retry is applied to every fixed record field that
                                    // still has no resolved type.
                                    foreach (COmtFixedRecDataType fixedRecDataType in OmParseTree.FixedRecordDataTypesNode.Children)
                                    {
                                        foreach (RecordField field in fixedRecDataType.Fields)
                                        {
                                            if (field.DataType == null)
                                            {
                                                try
                                                {
                                                    field.DataType = (COmtDataType)OmParseTree.DataTypesNode.GetChildByName(field.BrokenDataTypeName);
                                                }
                                                catch (InvalidCastException exc)
                                                {
                                                    SimGeMessageBox.Show(System.Environment.NewLine + "Casting Error for " + OmParseTree.DataTypesNode.GetChildByName(field.BrokenDataTypeName).Name +
                                                        System.Environment.NewLine + System.Environment.NewLine + exc.Message, MessageBoxImage.Error, "SimGe FDD Importer");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Translates FDD naming of sharing to COmt naming
        /// </summary>
        /// <param name="sharing">Sharing name</param>
        /// <returns>Sharing type</returns>
        private OmtPSTypes getPS(string sharing)
        {
            // Matching is exact and case-sensitive. Any other text, including null from a missing
            // sharing element, gives Neither. Export writes PS.ToString(), so these four names
            // round-trip when the enum member names are spelled the same way.
            if (sharing == "PublishSubscribe")
            {
                return OmtPSTypes.PublishSubscribe;
            }
            else if (sharing == "Publish")
            {
                return OmtPSTypes.Publish;
            }
            else if (sharing == "Subscribe")
            {
                return OmtPSTypes.Subscribe;
            }
            else
            {
                return OmtPSTypes.Neither;
            }
        }
        #endregion
    }
}
