/*
 * Represents a service node that is created as a Mim element with the Mim icon, with a section
 * name, a callback flag and a used flag that start empty and false.
 */
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public class COmtService : COmtElement
    {
        [DataMember]
        public string Section { get; set; }

        [DataMember]
        public bool IsCallback { get; set; }

        [DataMember]
        public bool IsUsed { get; set; }

        public COmtService()
        {
            NodeType = OmtNodeTypes.Service;
            ElementType = OmtElementTypes.Mim;
            Image = "/SimGe;component/Resources/OmtChildMim16.png";
            Section = "";
            IsCallback = false;
            IsUsed = false;
        }

    }
}
