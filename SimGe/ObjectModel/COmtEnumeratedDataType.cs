using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtEnumeratedDataType class is an OMT element that represents enumerated data type. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtEnumeratedDataType : COmtDataType    
    {
        #region .NET Class Properties

        /// <summary>
        /// RepresentationName property.
        /// </summary>
        public string RepresentationName
        {
            // Worked out on each read and not serialized; it shows the representation name beside
            // the enumeration.
            get 
            {
                // No representation gives an empty string, which keeps a freshly created
                // enumerated type displayable.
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
        /// Enumerations property.
        /// </summary>
        [DataMember]
        public ObservableCollection<Enumerator> Enumerations { get; set; }       

        #endregion
        #region Constructor

        /// <summary>
        /// COmtEnumeratedDataType class constructor.
        /// </summary>
        public COmtEnumeratedDataType()
            : base()
        {
            Kind = DataTypeKind.Enumerated;
            // Starts empty, so GetEnumerations never returns null for a new instance; a
            // deserialized instance takes whatever the stream held.
            Enumerations = new ObservableCollection<Enumerator>();
        }

        #endregion
        #region Class Methods

        /// <summary>
        /// Returns enumerations.
        /// </summary>
        /// <returns> Enumerations. </returns>
        public ObservableCollection<Enumerator> GetEnumerations()
        {
            // Returns the live collection itself, so changes made by the caller show up in this
            // data type.
            return Enumerations;
        }

        #endregion
    }
}
