/*
 * Exports the hand-built car model to an FDD XML document. It checks the namespace, the
 * identification, the nested class trees with their attributes and parameters, and the declared
 * transportations.
 */
using System.Linq;
using System.Xml.Linq;
using SimGe.ObjectModel;
using Xunit;

namespace SimGe.Tests
{
    public class FddExportTests
    {
        static readonly XNamespace ns = "http://standards.ieee.org/IEEE1516-2010";

        [Fact]
        public void ExportWritesIdentificationClassesAttributesAndParameters()
        {
            XDocument fdd = new CFddManager().Export(ModelBuilder.CarModel(), false);

            XElement root = fdd.Root;
            Assert.Equal(ns + "objectModel", root.Name);
            XElement identification = root.Element(ns + "modelIdentification");
            Assert.Equal("Traffic", (string)identification.Element(ns + "name"));
            Assert.Equal("FOM", (string)identification.Element(ns + "type"));

            // HLAobjectRoot is exported as the top objectClass of objects, with Car nested inside
            // it as a child objectClass.
            XElement objectRoot = root.Element(ns + "objects").Element(ns + "objectClass");
            Assert.Equal("HLAobjectRoot", (string)objectRoot.Element(ns + "name"));
            XElement car = objectRoot.Element(ns + "objectClass");
            Assert.Equal("Car", (string)car.Element(ns + "name"));
            Assert.Equal("PublishSubscribe", (string)car.Element(ns + "sharing"));
            XElement speed = car.Element(ns + "attribute");
            Assert.Equal("Speed", (string)speed.Element(ns + "name"));
            // Data types and transportations are referenced by name here, not written as nested
            // definitions.
            Assert.Equal("Integer", (string)speed.Element(ns + "dataType"));
            Assert.Equal("HLAreliable", (string)speed.Element(ns + "transportation"));

            XElement fire = root.Element(ns + "interactions").Element(ns + "interactionClass").Element(ns + "interactionClass");
            Assert.Equal("Fire", (string)fire.Element(ns + "name"));
            Assert.Equal("Power", (string)fire.Element(ns + "parameter").Element(ns + "name"));
            // Classes and attributes also carry transportation elements, so only those under
            // transportations, the declarations, are compared, and in model order.
            Assert.Equal(new[] { "HLAreliable", "HLAbestEffort" },
                         root.Descendants(ns + "transportation").Where(t => t.Parent.Name == ns + "transportations").Select(t => (string)t.Element(ns + "name")));
        }
    }
}
