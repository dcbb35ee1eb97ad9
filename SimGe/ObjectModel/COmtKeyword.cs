/*
 * Serializable keyword made of a taxonomy and a value, both empty by default. Its notes are
 * grouped by key in a dictionary, with each key mapping to its own bindable note list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SimGe.ObjectModel
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class COmtKeyword
    {
        [System.Runtime.Serialization.DataMember()]
        public string Taxonomy { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public Dictionary<string, BindingList<COmtNote>> Notes { get; set; }
        
        public COmtKeyword() 
        {
            Taxonomy = "";
            Value = "";
            Notes = new Dictionary<string, BindingList<COmtNote>>();
        }
        /// <summary>
        /// Chains to the default constructor first, so Notes is never left null.
        /// </summary>
        public COmtKeyword(string tax, string val ) : this()
        {
            Taxonomy = tax;
            Value = val;
        }
    }
}
