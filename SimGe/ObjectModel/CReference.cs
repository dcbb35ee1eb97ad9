using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// A reference of the model identification: its type (such as Standalone, Dependency or
    /// Composed From) and the identification of the referenced document.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CReference
    {
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Identification { get; set; }
        [DataMember]
        public Dictionary<string, BindingList<COmtNote>> Notes { get; set; }

        /// <summary>
        /// Empty strings and an empty note map rather than nulls.
        /// </summary>
        public CReference()
        {
            Type = "";
            Identification = "";
            Notes = new Dictionary<string, BindingList<COmtNote>>();
        }

        public CReference(string type, string identification) : this()
        {
            Type = type;
            Identification = identification;
        }
    }
}
