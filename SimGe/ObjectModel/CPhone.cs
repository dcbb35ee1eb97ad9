/*
 * Serializable phone number with a type and notes. A new entry starts with an empty number,
 * PhoneType.Business and an empty note list. The constructors that take a number chain to that
 * default first, and the two-argument form then replaces the note list with the caller's.
 */
using System;
using System.ComponentModel;

namespace SimGe.ObjectModel
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class CPhone
    {
        private string _Number;
        [System.Runtime.Serialization.DataMember()]
        public string Number 
        { 
            get{
                return _Number;
            }
            // Assigns only when the value differs, and no change notification is raised either
            // way.
            set
            {
                if(_Number != value){
                    _Number = value;
                }
            }
        }
        [System.Runtime.Serialization.DataMember()]
        public PhoneType Type { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public BindingList<COmtNote> Notes { get; set; }
        public CPhone() 
        {
            Number = "";
            Type = PhoneType.Business;
            Notes = new BindingList<COmtNote>();
        }
        public CPhone(string no) : this()
        {
            Number = no;
        }
        public CPhone(string no,BindingList<COmtNote> notes)
            : this()
        {
            Number = no;
            Notes = notes;
        }
    }
}
