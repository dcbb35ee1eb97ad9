using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// RecordField class is an OMT element that represents a field in an OMT record.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RecordField    
    {
        #region .NET Class Properties

        /// <summary>
        /// Name property.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// DataType property.
        /// </summary>
        [DataMember]
        public COmtDataType DataType { get; set; }

        /// <summary>
        /// DataTypeName property.
        /// </summary>
        public string DataTypeName
        {
            // Computed and not serialized; gives an empty string when no data type has been
            // assigned yet.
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

        /// <summary>
        /// Semantics property.
        /// </summary>
        [DataMember]
        public string Semantics { get; set; }

        /// <summary>
        /// Notes property.
        /// </summary>
        [DataMember]
        public Dictionary<string, BindingList<COmtNote>> Notes { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// RecordField class constructor.
        /// </summary>
        public RecordField()
        {
            // Name and Semantics start empty and DataType stays null until one is chosen.
            Name = "";
            Semantics = "";
            // The notes dictionary starts empty rather than null, matching the other helper
            // classes.
            Notes = new Dictionary<string, BindingList<COmtNote>>();
        }

        #endregion
    }
}
