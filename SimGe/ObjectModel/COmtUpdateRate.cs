using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtUpdateRate class is an OMT element that represents a named update rate.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtUpdateRate : COmtElement
    {
        /// <summary>
        /// Rate property, in updates per second.
        /// </summary>
        [DataMember]
        public decimal Rate { get; set; }

        /// <summary>
        /// COmtUpdateRate class constructor.
        /// </summary>
        public COmtUpdateRate()
            : base()
        {
            NodeType = OmtNodeTypes.UpdateRate;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
        }
    }
}
