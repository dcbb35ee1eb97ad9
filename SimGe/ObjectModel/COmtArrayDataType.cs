using System;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtArrayDataType class is an OMT element that represents array data type.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtArrayDataType : COmtDataType    
    {
        #region .NET Class Properties

        /// <summary>
        /// DataType property.
        /// </summary>
        [DataMember]
        public COmtDataType DataType { get; set; }
        
        /// <summary>
        /// Cardinality property.
        /// </summary>
        [DataMember]
        public string Cardinality { get; set; }
       
        /// <summary>
        /// Encoding property.
        /// </summary>
        [DataMember]
        public string Encoding { get; set; }

        /// <summary>
        /// DataTypeName property.
        /// </summary>
        public string DataTypeName
        {
            // Not serialized; holds the element type name for display, with an empty string when
            // DataType is unset.
            get
            {
                if (DataType == null)
                    return "";
                else
                    return DataType.Name;
            }
        }

        /// <summary>
        /// BrokenDataTypeName property.
        /// </summary>
        public string BrokenDataTypeName { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtArrayDataType class constructor.
        /// </summary>
        public COmtArrayDataType()
            : base()
        {
            // Cardinality and Encoding start empty; nothing here checks their format.
            Kind = DataTypeKind.Array;            
            Cardinality = "";
            Encoding = "";
        }

        #endregion
    }
}
