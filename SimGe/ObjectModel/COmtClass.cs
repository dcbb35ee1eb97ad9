using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtClass class is an OMT element that represents an object class or an interaction class.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class COmtClass : COmtElement
    {
        #region .NET Class Properties

        /// <summary>
        /// Hides the base property so setting the element type also sets the class icon; BuiltIn,
        /// Mom and Mim share one icon.
        /// </summary>
        [DataMember]
        public new OmtElementTypes ElementType
        {
            set
            {
                base.ElementType = value;
                Image = (value == OmtElementTypes.UserDefined) ? "/SimGe;component/Resources/OmtClassUserDefined16.png"
                                                              : "/SimGe;component/Resources/OmtClassMim16.png";
            }
            get { return base.ElementType; }
        }

        /// <summary>
        /// PS property, the publish and subscribe capability (sharing).
        /// </summary>
        [DataMember]
        public OmtPSTypes PS { get; set; }

        /// <summary>
        /// Gets the HLA 1.3 name of the class: the class names from the root down, joined by dots,
        /// with the roots named ObjectRoot and InteractionRoot, for example "ObjectRoot.Vehicle.Car".
        /// </summary>
        public string FullyQualifiedNameHLA13
        {
            get
            {
                string name = "";
                for (COmtElement node = this; node is COmtClass; node = node.Parent)
                {
                    string className = node.Name == "HLAobjectRoot" ? "ObjectRoot"
                                     : node.Name == "HLAinteractionRoot" ? "InteractionRoot" : node.Name;
                    name = (name == "") ? className : className + "." + name;
                }
                return name;
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtClass class constructor.
        /// </summary>
        protected COmtClass()
            : base()
        {
            Image = "/SimGe;component/Resources/OmtClassUserDefined16.png";
            PS = OmtPSTypes.PublishSubscribe;
        }

        #endregion
    }
}
