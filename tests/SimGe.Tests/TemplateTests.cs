/*
 * Checks the IEEE 1516-2010 templates copied beside the program. It validates documents against
 * the FDD schema in the same way the program does. The file overload reads the whole file with
 * schema validation and collects every message instead of throwing. The XDocument overload saves
 * to a temporary file first. The tests show that the MIM template is valid and holds the MOM
 * classes and records, that a cut-down module and an exported car model are valid, and that
 * removing a required element produces errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using SimGe.ObjectModel;
using Xunit;

namespace SimGe.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// Every element lookup below must be qualified with this namespace. Without it, Element
        /// finds nothing and the chain fails on null.
        /// </summary>
        static readonly XNamespace ns = "http://standards.ieee.org/IEEE1516-2010";
        // The build copies the program's Templates folder into the test output folder too.
        static readonly string templates = Path.Combine(AppContext.BaseDirectory, "Templates");
        static readonly string mim = Path.Combine(templates, "HLAstandardMIM.xml");

        /// <summary>
        /// Validates a file as CFddManager.Validate does and returns the messages.
        /// </summary>
        static List<string> Validate(string file)
        {
            XmlSchemaSet schema = new XmlSchemaSet();
            schema.Add(null, Path.Combine(templates, "IEEE1516-FDD-2010.xsd"));
            List<string> errors = new List<string>();
            // Because a ValidationEventHandler is attached, schema errors become messages in the
            // list rather than exceptions.
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = schema, DtdProcessing = DtdProcessing.Ignore };
            settings.ValidationEventHandler += (sender, e) => errors.Add(e.Message);
            using (XmlReader reader = XmlReader.Create(file, settings))
            {
                // The loop does no work itself. Reading to the end is what makes the reader
                // validate every node.
                while (reader.Read()) { }
            }
            return errors;
        }

        static List<string> Validate(XDocument doc)
        {
            // The document is written to a fresh file because validation goes through the
            // file-based overload.
            string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "fdd.xml");
            doc.Save(file);
            return Validate(file);
        }

        [Fact]
        public void TemplatesStandBesideTheProgramAndTheMimValidates()
        {
            Assert.True(File.Exists(Path.Combine(templates, "MOM13.fed")));
            Assert.Empty(Validate(mim));

            // The MOM part that PostProcess marks and SeparateMom removes.
            XDocument doc = XDocument.Load(mim);
            foreach (string root in new[] { "objects", "interactions" })
            {
                // The path goes from the section to its single root class and then to the one
                // child named HLAmanager. Single throws if any of these steps does not match
                // exactly one element.
                XElement manager = doc.Root.Element(ns + root).Elements().Single().Elements().Single(e => (string)e.Element(ns + "name") == "HLAmanager");
                Assert.Contains(manager.Elements(), e => (string)e.Element(ns + "name") == "HLAfederate");
            }
            foreach (string record in new[] { "HLAinteractionSubscription", "HLAobjectClassBasedCount", "HLAinteractionCount", "HLAsynchPointFederate" })
            {
                Assert.Contains(doc.Descendants(ns + "fixedRecordData"), e => (string)e.Element(ns + "name") == record);
            }
        }

        [Fact]
        public void FomModuleInteractionRootNeedsOnlyItsName()
        {
            XDocument module = XDocument.Load(mim);
            XElement root = module.Root.Element(ns + "interactions").Element(ns + "interactionClass");
            // Everything except the name is stripped from the interaction root. This shows the
            // schema accepts a root that has only a name.
            root.Elements().Where(e => e.Name != ns + "name").Remove();
            // The added subclass has its own transportation and order, so only the root lacks
            // them.
            root.Add(new XElement(ns + "interactionClass",
                new XElement(ns + "name", "Fire"), new XElement(ns + "transportation", "HLAreliable"), new XElement(ns + "order", "Receive")));
            Assert.Empty(Validate(module));
        }

        [Fact]
        public void ExportedFddValidates()
        {
            // The exported model must validate with no messages at all.
            Assert.Empty(Validate(new CFddManager().Export(ModelBuilder.CarModel(), false)));
        }

        [Fact]
        public void DocumentsLackingARequiredPartAreRejected()
        {
            // Each case loads a fresh copy of the MIM, so exactly one required element is missing
            // per document.
            XDocument noOrder = XDocument.Load(mim);
            // The order element is removed from the first attribute of the first object class.
            noOrder.Root.Element(ns + "objects").Element(ns + "objectClass").Element(ns + "attribute").Element(ns + "order").Remove();
            Assert.NotEmpty(Validate(noOrder));

            XDocument noName = XDocument.Load(mim);
            noName.Root.Element(ns + "modelIdentification").Element(ns + "name").Remove();
            Assert.NotEmpty(Validate(noName));

            XDocument noSize = XDocument.Load(mim);
            noSize.Root.Element(ns + "dataTypes").Element(ns + "basicDataRepresentations").Element(ns + "basicData").Element(ns + "size").Remove();
            Assert.NotEmpty(Validate(noSize));
        }
    }
}
