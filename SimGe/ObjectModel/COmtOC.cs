using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtOC class is an OMT element that represents an object class; its children are its
    /// attributes and subclasses.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtOC : COmtClass
    {
        #region Constructor

        /// <summary>
        /// COmtOC class constructor.
        /// </summary>
        public COmtOC()
            : base()
        {
            NodeType = OmtNodeTypes.objectClass;
            Name = "NewObjectClass";
        }

        #endregion
    }
}
