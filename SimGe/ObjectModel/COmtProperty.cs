/*
 * Abstract base for the attribute and parameter nodes, holding the data type, transportation,
 * order, resolution, cardinality, units and accuracy they share. Its constructor sets display
 * defaults, cardinality "1" and "NA" for the rest, before any derived constructor runs.
 */
using System;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public abstract class COmtProperty : COmtElement
    {
        [DataMember]
        public new OmtElementTypes ElementType
        {
            set
            {
                base.ElementType = value;
                switch (value)
                {
                    case OmtElementTypes.BuiltIn:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.Mom:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.Mim:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.UserDefined:
                        Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
                        break;
                }

            }
            get { return base.ElementType; }
        }

        [DataMember]
        public COmtDataType DataType { get; set; }

        [DataMember]
        public COmtTransportation Transportation { get; set; }

        [DataMember]
        public OmtOrderType Order { get; set; }

        [DataMember]
        public String Resolution { get; set; }       

        [DataMember]
        public String Cardinality { get; set; }

        [DataMember]
        public string Units { get; set; }

        [DataMember]
        public string Accuracy { get; set; }

        [DataMember]
        public string AccuracyCondition { get; set; }

        /// <summary>
        /// Protected, so only derived classes can create it; it runs before their constructors,
        /// which may then replace these defaults.
        /// </summary>
        protected COmtProperty()
        {
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";

            Cardinality = "1";
            Units = "NA";
            Resolution = "NA";
            Accuracy = "NA";
            AccuracyCondition = "NA";
        }

    }
}
