/*
 * Holds one alternative of a variant record (its enumerator, name, data type reference, semantics
 * and notes) as a reference-tracking data contract, and validates it through IDataErrorInfo. The
 * string indexer checks only Name and Enumerator and returns an empty string for every other
 * property name. Error builds on that indexer: it asks about every property that TypeDescriptor
 * reports and joins the non-empty messages with commas. A freshly constructed instance fails
 * validation on both checked properties, because the constructor leaves them empty.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// Alternative class: is a helper class that represents an alternative of a variant record data type. 
    /// </summary>
    [DataContract(IsReference = true)]
    public class Alternative : IDataErrorInfo
    {
        #region .NET Class Properties

        /// <summary>
        /// Enumerator property.
        /// </summary>
        [DataMember]
        public string Enumerator { get; set; }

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
            get
            {
                // Returns an empty string rather than null when no data type has been assigned, so
                // a bound display shows a blank cell.
                if (DataType == null)
                    return "";
                else
                    return DataType.Name;
            }
        }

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
        #region Constructor

        /// <summary>
        /// Alternative class constructor.
        /// </summary>
        public Alternative()
        {
            // Starting from empty strings rather than null keeps the getters non-null, but Name
            // and Enumerator still report ValidationError1 until the user fills them in.
            Enumerator = "";
            Name = "";
            Semantics = "";
            Notes = new Dictionary<string, BindingList<COmtNote>>();
        }

        #endregion
        #region IDataErrorInfo Members

        /// <summary>
        /// Error property.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder error = new StringBuilder();

                // Every property is asked about, including Error itself and DataTypeName; those
                // fall through the indexer's switch and return string.Empty, so there is no
                // recursion back into Error.
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);

                // Iterate over all of the properties
                // of this object - aggregating any validation errors into a single string
                // separated by commas.
                foreach (PropertyDescriptor descriptor in props)
                {
                    string propertyError = this[descriptor.Name];
                    
                    if (propertyError != string.Empty)
                    {
                        // A separator is added only before the second and later messages. For
                        // example, with both Name and Enumerator empty the result is the
                        // ValidationError1 text twice, joined by ", ", in the order the
                        // descriptors are returned.
                        error.Append( (error.Length != 0 ? ", " : "") + propertyError);
                    }
                }

                // Null rather than an empty string signals that the whole object has no errors.
                if (error.Length != 0)
                    return error.ToString();
                else
                    return null;                
            }
        }

        /// <summary>
        /// Error property.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                // Any property name the switch does not handle keeps this empty result, which
                // Error treats as "no error".
                string result = string.Empty;

                switch (propertyName)
                {
                    case "Name":
                        string first = @"^[A-Z_a-z]";
                        string following = @"[a-zA-Z0-9_]";
                        // The assembled pattern is ^[A-Z_a-z]([a-zA-Z0-9_])*$, so a name must
                        // start with a letter or underscore and then contain only letters, digits
                        // or underscores. For example, "_speed2" passes, while "2speed" and
                        // "my-speed" fail.
                        string pattern = first + "(" + following + ")*$";
                        Regex name_regex = new Regex(pattern);
                        // The negative lookahead lists all eight letter-case spellings of "HLA",
                        // so any name starting with that prefix is rejected (for example "HLAfoo"
                        // or "hlaX"); unlike the variant record's discriminant check, this applies
                        // regardless of element type.
                        Regex rti_regex = new Regex(@"^(?!((HLA)|(HLa)|(Hla)|(hla)|(hLA)|(hlA)|(hLa)|(HlA))).+");

                        // Only the first failing check is reported: an empty name, then a bad
                        // identifier form, then the reserved prefix.
                        if (string.IsNullOrEmpty(Name))                        
                        {
                            result = Strings.ValidationError1;
                        }
                        else if (!name_regex.IsMatch(Name))
                        {
                            result = Strings.ValidationError4;
                        }
                        else if (!rti_regex.IsMatch(Name))
                        {
                            result = Strings.ValidationError5;
                        }
                        break;
                    
                    // Enumerator is checked only for being present; its form is not validated.
                    case "Enumerator":                        
                        if (string.IsNullOrEmpty(Enumerator))
                        {
                            result = Strings.ValidationError1;
                        }
                        break;
                }

                return result;
            }
        }

        #endregion
    }
}
