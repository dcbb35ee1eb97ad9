using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using SimGe.Properties;
using System.Text.RegularExpressions;
using System.Text;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtVariantRecDataType class is an OMT element that represents variant record data type. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtVariantRecDataType : COmtDataType    
    {
        #region .NET Class Properties

        /// <summary>
        /// DataTypeName property.
        /// </summary>
        public string DataTypeName
        {
            // Gives the discriminant enumeration's name, or an empty string when none is set;
            // computed on each read.
            get
            {
                if (DataType == null)
                    return "";
                else
                    return DataType.Name;
            }
        }

        /// <summary>
        /// Discriminant property.
        /// </summary>
        [DataMember]
        public string Discriminant { get; set; }

        /// <summary>
        /// DataType property.
        /// </summary>
        [DataMember]
        public COmtEnumeratedDataType DataType { get; set; }

        /// <summary>
        /// Alternatives property.
        /// </summary>
        [DataMember]
        public ObservableCollection<Alternative> Alternatives { get; set; }

        /// <summary>
        /// Encoding property.
        /// </summary>
        [DataMember]
        public string Encoding { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtVariantRecDataType class constructor.
        /// </summary>
        public COmtVariantRecDataType()
            : base()
        {
            // Variant records start with the HLAvariantRecord encoding and an empty discriminant,
            // so a new one fails Discriminant validation until it is filled in.
            Kind = DataTypeKind.VariantRecord; 
            Discriminant = "";            
            Encoding = "HLAvariantRecord";
            Alternatives = new ObservableCollection<Alternative>();            
        }

        #endregion
        #region IDataErrorInfo Members

        /// <summary>
        /// Error property.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                // Any property other than Name or Discriminant passes validation with an empty
                // string.
                string result = string.Empty;

                switch (propertyName)
                {
                    case "Name":
                        // Name checks are left to the base class so every element follows one
                        // naming rule.
                        result = base["Name"];
                        break;
                                            
                    case "Discriminant":
                        // An identifier: a letter or underscore, then letters, digits or
                        // underscores; for example "kind_1" passes and "1kind" fails.
                        string first = @"^[A-Z_a-z]";
                        string following = @"[a-zA-Z0-9_]";
                        string pattern = first + "(" + following + ")*$";
                        Regex name_regex = new Regex(pattern);
                        // Rejects any name that starts with "HLA" in any letter case. It is
                        // applied only to user-defined elements.
                        Regex rti_regex = new Regex(@"^(?!((HLA)|(HLa)|(Hla)|(hla)|(hLA)|(hlA)|(hLa)|(HlA))).+");
                        // Rejects names starting with "NA" in any letter case, whatever the
                        // element type.
                        Regex na_regex = new Regex(@"^(?!((NA)|(na)|(Na)|(nA))).+");
                                  
                        // The checks run in order and only the first failure is reported: empty,
                        // then identifier form, then reserved prefix for user-defined elements, then
                        // the NA prefix.
                        if (string.IsNullOrEmpty(Discriminant))                        
                        {
                            result = Strings.ValidationError1;
                        }
                        else if (!name_regex.IsMatch(Discriminant))
                        {
                            result = Strings.ValidationError4;
                        }
                        else if (ElementType == OmtElementTypes.UserDefined && !rti_regex.IsMatch(Discriminant))
                        {
                            result = Strings.ValidationError5;
                        }
                        else if (!na_regex.IsMatch(Discriminant))
                        {
                            result = Strings.ValidationError6;
                        }

                        break;
                }

                return result;
            }
        }

        #endregion
    }
}
