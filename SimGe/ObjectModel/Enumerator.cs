using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// Enumerator class includes a name and a value, it is a helper class used by other data type elements.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Enumerator
    {
        #region .NET Class Properties

        /// <summary>
        /// Name property.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// Value property.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Notes property.
        /// </summary>
        [DataMember]
        public Dictionary<string, BindingList<COmtNote>> Notes { get; set; }

        /// <summary>
        /// NotesForValues property.
        /// </summary>
        [DataMember]
        public Dictionary<string, BindingList<COmtNote>> NotesForValues { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Enumerator class constructor.
        /// </summary>
        public Enumerator()
        {
            // Name and Value start empty, not null, so they bind right away; Value is free text.
            Name = "";
            Value = "";
            // Notes for the name and notes for the value are kept in separate dictionaries, each
            // starting empty.
            Notes = new Dictionary<string, BindingList<COmtNote>>();
            NotesForValues = new Dictionary<string, BindingList<COmtNote>>();
        }

        #endregion
    }
}
