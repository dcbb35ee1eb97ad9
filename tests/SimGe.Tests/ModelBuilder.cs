using SimGe.ObjectModel;

namespace SimGe.Tests
{
    /// <summary>
    /// Builds small object models by hand under a COmt that is not initialized, since reading the
    /// MIM template goes through WPF message boxes that cannot run here.
    /// </summary>
    static class ModelBuilder
    {
        /// <summary>
        /// A model with the containers that export and code generation read, the two class roots,
        /// the two built-in transportations and an Integer data type. Under HLAobjectRoot stands the
        /// object class Car with the attribute Speed; under HLAinteractionRoot the interaction class
        /// Fire with the parameter Power.
        /// </summary>
        public static COmt CarModel()
        {
            COmt om = new COmt();
            om.Name = "Traffic";
            om.ObjectsNode = Container(om, "Objects");
            om.InteractionsNode = Container(om, "Interactions");
            om.DimensionsNode = Container(om, "Dimensions");
            om.TimesNode = Container(om, "TimeRepresentations");
            om.TagsNode = Container(om, "Tags");
            om.SyncNode = Container(om, "Synchronizations");
            om.TransportationNode = Container(om, "Transportations");
            om.SwitchNode = Container(om, "Switches");
            om.SwitchNode.AppendChild(om.Switch);
            om.UpdateRateNode = Container(om, "UpdateRates");
            om.DataTypesNode = Container(om, "DataTypes");
            om.BasicDataRepresentationsNode = Container(om.DataTypesNode, "BasicDataRepresentations");
            om.SimpleDataTypesNode = Container(om.DataTypesNode, "SimpleDataTypes");
            om.EnumeratedDataTypesNode = Container(om.DataTypesNode, "EnumeratedDataTypes");
            om.ArrayDataTypesNode = Container(om.DataTypesNode, "ArrayDataTypes");
            om.FixedRecordDataTypesNode = Container(om.DataTypesNode, "FixedRecordDataTypes");
            om.VariantRecordDataTypesNode = Container(om.DataTypesNode, "VariantRecordDataTypes");
            om.NotesNode = Container(om, "Notes");
            om.ServicesNode = Container(om, "Services");
            om.SpacesNode = Container(om, "Spaces");

            COmtTransportation reliable = new COmtTransportation { Name = "HLAreliable", Reliability = OmtTransportationReliability.Reliable };
            om.TransportationNode.AppendChild(reliable);
            om.TransportationNode.AppendChild(new COmtTransportation { Name = "HLAbestEffort", Reliability = OmtTransportationReliability.BestEffort });

            COmtBasicDataRepresentation int32 = new COmtBasicDataRepresentation { Name = "HLAinteger32BE", Endian = OmtEndianType.Big };
            om.BasicDataRepresentationsNode.AppendChild(int32);
            COmtSimpleDataType integer = new COmtSimpleDataType { Name = "Integer", Representation = int32 };
            om.SimpleDataTypesNode.AppendChild(integer);

            COmtOC objectRoot = new COmtOC { Name = "HLAobjectRoot", PS = OmtPSTypes.Neither };
            om.ObjectsNode.AppendChild(objectRoot);
            COmtOC car = new COmtOC { Name = "Car", PS = OmtPSTypes.PublishSubscribe };
            objectRoot.AppendChild(car);
            car.AppendChild(new COmtAttribute("Speed", OmtElementTypes.UserDefined) { DataType = integer, Transportation = reliable });

            COmtIC interactionRoot = new COmtIC { Name = "HLAinteractionRoot", Transportation = reliable };
            om.InteractionsNode.AppendChild(interactionRoot);
            COmtIC fire = new COmtIC { Name = "Fire", PS = OmtPSTypes.Publish, Transportation = reliable };
            interactionRoot.AppendChild(fire);
            fire.AppendChild(new COmtParameter { Name = "Power", DataType = integer });
            return om;
        }

        static COmtElement Container(COmtElement parent, string name)
        {
            COmtElement node = new COmtElement { Name = name, ElementType = OmtElementTypes.BuiltIn };
            parent.AppendChild(node);
            return node;
        }
    }
}
