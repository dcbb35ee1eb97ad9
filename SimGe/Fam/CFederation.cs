/*
 * Describes a federation execution. Its name, notes, FDD path, generation flag and FOM id are
 * serialized, while the FOM object itself is not. The FDD file name is derived from the FOM.
 */
using System.Runtime.Serialization;

using SimGe.ObjectModel;

namespace SimGe.Fam
{
    [DataContractAttribute(IsReference = true)]
    public class CFederation
    {
        public COmt Fom { get; set; }

        [DataMemberAttribute()]
        public int FomId { get; set; }
        [DataMemberAttribute()]
        public string FedExecName { get; set; }
        [DataMemberAttribute()]
        public bool IsFddGenerated { get; set; }
        [DataMemberAttribute()]
        public string FddPath { get; set; }
        /// <summary>
        /// For a FOM named Restaurant this gives Restaurant.fed; with no FOM it is an empty string.
        /// </summary>
        public string FddName { get { return Fom != null ? Fom.Name + ".fed" : ""; } }
        [DataMemberAttribute()]
        public string Notes { get; set; }
       
        public CFederation()
        {
            constructorInitialization();
        }

        private void constructorInitialization()
        {
            FedExecName = "TestFederation";
            Notes = "";

            FddPath = "";
            // Fom is not serialized, so after deserialization it stays null and FddName stays
            // empty until Fom is assigned again.
            Fom = null;
            IsFddGenerated = false;
        }

        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
            // Runs before any member values are read, giving defaults to anything missing from the
            // stored data.
            constructorInitialization();
        }
    }
}
