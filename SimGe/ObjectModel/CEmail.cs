/*
 * Serializable email address with attached notes, where the data contract keeps object references
 * so that shared note objects stay shared. The default is an empty address with an empty note
 * list.
 */
using System.ComponentModel;

namespace SimGe.ObjectModel
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class CEmail
    {
        [System.Runtime.Serialization.DataMember()]
        public string Email { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public BindingList<COmtNote> Notes { get; set; }

        public CEmail() 
        {
            Email = "";
            Notes = new BindingList<COmtNote>();
        }
        public CEmail(string val) : this()
        {
            Email = val;
        }
        /// <summary>
        /// Stores the caller's list itself in place of the empty one created by the chained
        /// constructor.
        /// </summary>
        public CEmail(string val, BindingList<COmtNote> notes)
            : this()
        {
            Email = val;
            Notes = notes;
        }
    }
}
