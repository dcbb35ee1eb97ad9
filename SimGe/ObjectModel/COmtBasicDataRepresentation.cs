using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtBasicDataRepresentation class is an OMT element that represents a basic data representation. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtBasicDataRepresentation : COmtElement
    {
        #region .NET Class Properties

        /// <summary>
        /// Size property.
        /// </summary>
        [DataMember]
        public int Size { get; set; }

        /// <summary>
        /// Interpretation property.
        /// </summary>
        [DataMember]
        public string Interpretation { get; set; }

        /// <summary>
        /// Endian property.
        /// </summary>
        [DataMember]
        public OmtEndianType Endian { get; set; }

        /// <summary>
        /// Encoding property.
        /// </summary>
        [DataMember]
        public string Encoding { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtBasicDataRepresentation class constructor.
        /// </summary>
        public COmtBasicDataRepresentation()
            : base()
        {
            // Marks a representation as user-defined by default; PostProcess later reclassifies
            // every representation under BasicDataRepresentationsNode as built-in and swaps the
            // icon.
            NodeType = OmtNodeTypes.basicDataRepresentation;
            ElementType = OmtElementTypes.UserDefined;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            
            // New representations start as 32-bit little-endian with empty interpretation and
            // encoding, so bindings never see null strings.
            Size = 32;
            Interpretation = "";
            Endian = OmtEndianType.Little;
            Encoding = "";
        }

        #endregion
    }
}
