/*
 * Serializable string value paired with a bindable list of notes. Both start empty, and the
 * one-argument constructor chains to that default before setting the value.
 */
using System.ComponentModel;

namespace SimGe.ObjectModel
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class CStringEntry
    {
        [System.Runtime.Serialization.DataMember()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public BindingList<COmtNote> Notes { get; set; }
        public CStringEntry()
        {
            Value = "";
            Notes = new BindingList<COmtNote>();
        }
        public CStringEntry(string val) : this()
        {
            Value = val;
        }
    }
}
