using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtDataType class is an OMT element that represents a data type (simple data type, enumerated data type, array data type, fixed record data type, or variant record data type). 
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class COmtDataType : COmtElement        
    {
        #region .NET Class Properties

        /// <summary>
        /// Kind property.
        /// </summary>
        [DataMember]
        public DataTypeKind Kind { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtDataType class constructor.
        /// </summary>
        public COmtDataType()
            : base()
        {
            // Every data type subclass inherits this node type and user-defined status; only the
            // Kind set by each subclass constructor tells them apart.
            NodeType = OmtNodeTypes.DataType;
            ElementType = OmtElementTypes.UserDefined;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            Semantics = "";
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// ToString() function.
        /// </summary>
        /// <returns> Name of the data type.</returns>
        public override string ToString()
        {
            // Returns Name so a data type shows by name wherever it is bound as a plain object,
            // such as in a combo box.
            return Name;
        }

        #endregion
    }
}
