using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtTag class is an OMT element that represents the data type of one kind of user-supplied
    /// tag. Its Name is always the name of its category, which is how the FDD names the entry.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtTag : COmtElement
    {
        private OmtTagsType _Category;

        /// <summary>
        /// Category property; setting it also sets Name.
        /// </summary>
        [DataMember]
        public OmtTagsType Category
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
        /// COmtTag class constructor.
        /// </summary>
        public COmtTag()
            : base()
        {
            NodeType = OmtNodeTypes.Tag;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            Category = OmtTagsType.updateReflectTag;
        }
    }
}
