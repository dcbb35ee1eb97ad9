using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtSync class is an OMT element that represents a synchronization point; its Name is the
    /// label of the point.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtSync : COmtElement
    {
        /// <summary>
        /// Capability property.
        /// </summary>
        [DataMember]
        public OmtSyncCapability Capability { get; set; }

        /// <summary>
        /// DataType property, the type of the user-supplied tag; null when there is none.
        /// </summary>
        [DataMember]
        public COmtDataType DataType { get; set; }

        /// <summary>
        /// COmtSync class constructor.
        /// </summary>
        public COmtSync()
            : base()
        {
            NodeType = OmtNodeTypes.Sync;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
        }
    }
}
