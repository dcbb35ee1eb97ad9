/*
 * Serializable point-of-contact record holding a type, a name, an organization, lists of email and
 * phone entries, and notes grouped by key. The constructor sets Type to "Primary Author", leaves
 * name and organization empty, and creates empty collections, so callers can add entries without
 * null checks. Observable collections let bound views see emails and phones being added or
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SimGe.ObjectModel
{
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class COmtPoc
    {
        [System.Runtime.Serialization.DataMember()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Organization { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public ObservableCollection<CEmail> Emails { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public ObservableCollection<CPhone> Phones { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public Dictionary<string,BindingList<COmtNote>> Notes { get; set; }
        public COmtPoc()
        {
            Type = "Primary Author";
            Name = "";
            Organization = "";
            Emails = new ObservableCollection<CEmail>();
            Phones = new ObservableCollection<CPhone>();
            Notes = new Dictionary<string, BindingList<COmtNote>>();
        }
    }
}
