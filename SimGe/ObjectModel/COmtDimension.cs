/*
 * Models a dimension of the object model: its data type, upper bound, units, normalization
 * function and value, plus CDimensionEntry, a small holder for one name. Setting ElementType also
 * chooses the tree icon. UpperBound reports changes through OnPropertyChanged. The indexer returns
 * a validation message per property and checks Value against a pattern of allowed value forms.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public class COmtDimension : COmtElement
    {
        [DataMember]
        public new OmtElementTypes ElementType
        {
            set
            {
                base.ElementType = value;
                switch (value)
                {
                    case OmtElementTypes.BuiltIn:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.Mom:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.Mim:
                        Image = "/SimGe;component/Resources/OmtChildMim16.png";
                        break;
                    case OmtElementTypes.UserDefined:
                        Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
                        break;
                }

            }
            get { return base.ElementType; }
        }

        [DataMember]
        public string NormalizationFunction{ get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public COmtDataType DataType { get; set; }

        /// <summary>
        /// Returns an empty string when no data type is assigned, so callers get blank text rather
        /// than a NullReferenceException.
        /// </summary>
        public string DimensionType
        {
            get
            {
                if (DataType == null)
                    return "";
                else
                    return DataType.Name;
            }
        }

        uint _UpperBound;
        [DataMember]
        public UInt32 UpperBound
        {
            // Raises the change notification only when the value actually differs, so assigning
            // the same bound again stays silent.
            set
            {
                if (value != _UpperBound)
                {
                    _UpperBound = value;
                    OnPropertyChanged("UpperBound");
                }
            }
            get { return _UpperBound; }
        }

        [DataMember]
        public string Units { get; set; }

        public string DataTypeName
        {
            get
            {
                if (DataType == null)
                    return "";
                else
                    return DataType.Name;
            }
        }

        public COmtDimension()
        {
            NodeType = OmtNodeTypes.DIMENSION;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
            NormalizationFunction = "";
            Value = "";
            // Sets the backing field directly, so the constructor raises no change notification.
            _UpperBound = 0;
            Units = "";
        }

        public override string this[string propertyName]
        {
            get
            {
                string result = string.Empty;
                switch (propertyName)
                {
                    case @"Name":
                        result = base["Name"];
                        break;
                    case @"UpperBound":
                        if (UpperBound<0)
                            result=Strings.ValidationError3;
                        break;
                    case @"NormalizationFunction":
                        if (string.IsNullOrEmpty(NormalizationFunction))
                            result=Strings.ValidationError1;
                        break;
                    case @"Value":
                        // Passes when any part of Value matches one of these: a whole number, a
                        // range like [2..5), a single bound like [3), the word Excluded, or an
                        // empty string. For example, "[0..10)" passes and "abc" fails. Value must
                        // not be null, because Regex.IsMatch throws on null.
                        Regex r = new Regex(@"\b\d+\b|\[\d+\.\.\d+\)|\[\d+\)|Excluded|^$");
                        if (!r.IsMatch(Value))
                            result = Strings.ValidationError7;
                        break;
                }
                return result;
            } 
        }
        
    }

    [DataContract(IsReference=true)]
    public class CDimensionEntry
    {
        public string DimensionName { get; set; }

        public CDimensionEntry(string value)
        {
            DimensionName = value;
        }
    }

}
