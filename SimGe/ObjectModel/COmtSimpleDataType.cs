using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtSimpleDataType class is an OMT element that represents simple data type. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtSimpleDataType : COmtDataType    
    {
        #region .NET Class Properties

        /// <summary>
        /// RepresentationName property.
        /// </summary>         
        public string RepresentationName
        {
            // Read-only and not a data member, so it is never serialized; it is worked out from
            // Representation on each read.
            get
            {
                // An unset representation yields an empty string rather than null, so a bound
                // column shows blank instead of failing.
                if (Representation == null)
                    return "";
                else
                    return Representation.Name;
            }
        }

        /// <summary>
        /// Representation property.
        /// </summary>
        [DataMember]
        public COmtBasicDataRepresentation Representation { get; set; }
       
        /// <summary>
        /// Units property.
        /// </summary>
        [DataMember]
        public string Units { get; set; }

        /// <summary>
        /// Resolution property.
        /// </summary>
        [DataMember]
        public string Resolution { get; set; }

        /// <summary>
        /// Accuracy property.
        /// </summary>
        [DataMember]
        public string Accuracy { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtSimpleDataType class constructor.
        /// </summary>
        public COmtSimpleDataType()
            : base()
        {
            // Kind has to match the concrete class, because the base constructor sets the node
            // type but not the kind.
            Kind = DataTypeKind.Simple;
            Units = "";
            Resolution = "";
            Accuracy = "";
        }

        #endregion
    }
}
