/*
 * Describes one attribute node of the object model: a COmtProperty that adds publish/subscribe
 * mode, update type and condition, ownership transfer, dimensions, a routing space and notes per
 * dimension. It is serialized by DataContract with object references kept. The parameterless
 * constructor gives every field a default, so a new node is complete before any editing, and the
 * indexer returns one validation message per property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public class COmtAttribute : COmtProperty
    {
        [DataMember]
        public OmtPSTypes PS { get; set; }

        [DataMember]
        public OmtUpdateType UpdateType { get; set; }

        [DataMember]
        public string UpdateCondition { get; set; }

        [DataMember]
        public OmtOwnershipType Ownership { get; set; }

        [DataMember]
        public ObservableCollection<COmtDimension> Dimensions { get; set; }

        [DataMember]
        public COmtRoutingSpace RoutingSpace { get; set; }

        [DataMember]
        public Dictionary<COmtDimension, BindingList<COmtNote>> NotesForDimensions { get; set; }


        public COmtAttribute()
        {
            NodeType = OmtNodeTypes.attribute;
            Dimensions = new ObservableCollection<COmtDimension>();
            Name = "NewAttribute";
            PS = OmtPSTypes.PublishSubscribe;
            UpdateType = OmtUpdateType.Static;
            UpdateCondition = "NA";
            Ownership = OmtOwnershipType.NoTransfer;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            // Each new attribute starts with its own routing space and its own dimension
            // collection, so adding to one attribute's lists does not touch another's.
            RoutingSpace = new COmtRoutingSpace();

            Cardinality = "1";
            Units = "NA";
            Resolution = "NA";
            Accuracy = "NA";
            AccuracyCondition = "NA";

            NotesForDimensions = new Dictionary<COmtDimension, BindingList<COmtNote>>();
        }

        /// <summary>
        /// Runs the defaults first and then sets Name and ElementType; the ElementType setter in
        /// COmtProperty also picks the icon, so for example Mom gives the Mim icon.
        /// </summary>
        public COmtAttribute(string name, OmtElementTypes type)
            : this()
        {
            Name = name;
            ElementType = type;
        }

        /// <summary>
        /// Returns an empty string when the property is valid, and also for any property name not
        /// listed; Name is checked by the base indexer, and Transportation must be assigned.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                string result = string.Empty;
                switch (propertyName)
                {
                    case @"Name":
                        result = base["Name"];
                        break;
                    case @"Transportation":
                        if (Transportation == null)
                            result = Strings.ValidationError1;
                        break;
                }
                return result;
            }
        }
    }
}
