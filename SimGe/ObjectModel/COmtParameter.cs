/*
 * Represents a parameter node: a COmtProperty with a Space name that starts empty and raises a
 * change notification only when its value actually changes.
 */
using System.Runtime.Serialization;


namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public class COmtParameter : COmtProperty
    {
        string _Space;
        [DataMember]
        public string Space
        {
            set
            {
                if (value != _Space)
                {
                    _Space = value;
                    OnPropertyChanged("Space");
                }
            }
            get { return _Space; }
        }

        public COmtParameter()
        {
            NodeType = OmtNodeTypes.parameter;
            Name = "NewParameter";
            _Space = "";
        }
        
    }
}
