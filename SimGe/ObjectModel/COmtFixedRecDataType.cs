using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtFixedRecDataType class is an OMT element that represents fixed record data type. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtFixedRecDataType : COmtDataType
    {
        #region .NET Class Properties

        /// <summary>
        /// Encoding property.
        /// </summary>
        [DataMember]
        public string Encoding { get; set; }

        /// <summary>
        /// Fields property.
        /// </summary>
        [DataMember]
        public ObservableCollection<RecordField> Fields { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtFixedRecDataType class constructor.
        /// </summary>
        public COmtFixedRecDataType()
            : base()
        {
            Kind = DataTypeKind.FixedRecord;            
            // Fixed records start with the HLAfixedRecord encoding name instead of empty, unlike
            // array types.
            Encoding = "HLAfixedRecord";
            Fields = new ObservableCollection<RecordField>();
        }

        #endregion
    }
}
