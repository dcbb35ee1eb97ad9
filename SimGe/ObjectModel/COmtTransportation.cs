using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtTransportation class is an OMT element that represents a transportation type.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtTransportation : COmtElement
    {
        /// <summary>
        /// Reliability property.
        /// </summary>
        [DataMember]
        public OmtTransportationReliability Reliability { get; set; }

        /// <summary>
        /// COmtTransportation class constructor.
        /// </summary>
        public COmtTransportation()
            : base()
        {
            NodeType = OmtNodeTypes.Transportation;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
        }
    }
}
