using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtTimeRepresentation class is an OMT element that represents the data type of the time
    /// stamp or of the lookahead. Its Name is always the name of its category, which is how the
    /// FDD names the entry.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtTimeRepresentation : COmtElement
    {
        private OmtTimeCategory _Category;

        /// <summary>
        /// Category property; setting it also sets Name.
        /// </summary>
        [DataMember]
        public OmtTimeCategory Category
        {
            get { return _Category; }
            set
            {
                _Category = value;
                Name = value.ToString();
            }
        }

        /// <summary>
        /// DataType property.
        /// </summary>
        [DataMember]
        public COmtDataType DataType { get; set; }

        /// <summary>
        /// COmtTimeRepresentation class constructor.
        /// </summary>
        public COmtTimeRepresentation()
            : base()
        {
            NodeType = OmtNodeTypes.TIMEREPRESENTATION;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            Category = OmtTimeCategory.timeStamp;
        }
    }
}
