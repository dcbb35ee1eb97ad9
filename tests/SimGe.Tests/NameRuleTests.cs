/*
 * Checks the name validation of an object class through its Name error string.
 */
using SimGe.ObjectModel;
using SimGe.Properties;
using Xunit;

namespace SimGe.Tests
{
    public class NameRuleTests
    {
        static string NameError(string name, OmtElementTypes type = OmtElementTypes.UserDefined)
        {
            COmtOC parent = new COmtOC { Name = "Vehicle" };
            parent.AppendChild(new COmtOC { Name = "Car" });
            // ProspectiveParent lets the duplicate check see the sibling Car without adding the
            // element to the tree.
            COmtOC element = new COmtOC { Name = name, ElementType = type, ProspectiveParent = parent };
            // The indexer returns the Name error, which is empty when the name is accepted.
            return element["Name"];
        }

        [Fact]
        public void NameRulesRejectEmptyDuplicateNonIdentifierAndReservedPrefixes()
        {
            Assert.Equal(string.Empty, NameError("Truck"));
            // A leading underscore, and digits after the first character, are allowed.
            Assert.Equal(string.Empty, NameError("_truck1"));
            Assert.Equal(Strings.ValidationError1, NameError(""));
            Assert.Equal(Strings.ValidationError2, NameError("Car"));
            // A digit as the first character, or a space anywhere, makes the name no identifier.
            Assert.Equal(Strings.ValidationError4, NameError("1Truck"));
            Assert.Equal(Strings.ValidationError4, NameError("Big Truck"));
            Assert.Equal(Strings.ValidationError5, NameError("HLAtruck"));
            // The HLA prefix is matched without regard to case.
            Assert.Equal(Strings.ValidationError5, NameError("hLaTruck"));
            // Only user-defined names are kept from the HLA prefix; the NA prefix is refused for all.
            Assert.Equal(string.Empty, NameError("HLAtruck", OmtElementTypes.BuiltIn));
            Assert.Equal(Strings.ValidationError6, NameError("Navy"));
            Assert.Equal(Strings.ValidationError6, NameError("Navy", OmtElementTypes.Mim));
        }
    }
}
