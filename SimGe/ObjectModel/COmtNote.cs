using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtNote class is an OMT element that represents a note: its Name is the label that notes
    /// attributes refer to, its Semantics the text of the note.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtNote : COmtElement
    {
        /// <summary>
        /// COmtNote class constructor.
        /// </summary>
        public COmtNote()
            : base()
        {
            NodeType = OmtNodeTypes.Note;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
        }
    }
}
