using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using SimGe.Fam;
using SimGe.ObjectModel;

namespace SimGe.Helpers
{
    /// <summary>
    /// Writes and reads the object model (.fom) and the federation architecture model (.fam) files
    /// with the DataContractSerializer, keeping shared references.
    /// </summary>
    public static class CDataContractSerializer
    {
        /// <summary>
        /// The element classes that stand in the Children lists and in members typed by a base
        /// class; the model declares no KnownType, so they are given to the serializer here.
        /// </summary>
        static readonly Type[] KnownTypes =
        {
            typeof(COmt), typeof(COmtOC), typeof(COmtIC), typeof(COmtAttribute), typeof(COmtParameter),
            typeof(COmtDimension), typeof(COmtRoutingSpace), typeof(COmtService), typeof(COmtBasicDataRepresentation),
            typeof(COmtSimpleDataType), typeof(COmtEnumeratedDataType), typeof(COmtArrayDataType),
            typeof(COmtFixedRecDataType), typeof(COmtVariantRecDataType),
            typeof(COmtNote), typeof(COmtSwitch), typeof(COmtTransportation), typeof(COmtTimeRepresentation),
            typeof(COmtTag), typeof(COmtSync), typeof(COmtUpdateRate)
        };

        /// <summary>
        /// Writes the object model to the file.
        /// </summary>
        public static void OmToXml(SmgOm om, string fileName)
        {
            write(om, fileName);
        }

        /// <summary>
        /// Reads an object model from the file.
        /// </summary>
        public static SmgOm XmlToOm(string fileName)
        {
            return read<SmgOm>(fileName);
        }

        /// <summary>
        /// Writes the federation architecture model to the file.
        /// </summary>
        public static void FamToXml(CFam fam, string fileName)
        {
            write(fam, fileName);
        }

        /// <summary>
        /// Reads a federation architecture model from the file.
        /// </summary>
        public static CFam XmlToFam(string fileName)
        {
            return read<CFam>(fileName);
        }

        static void write<T>(T obj, string fileName)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), KnownTypes);
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                serializer.WriteObject(writer, obj);
            }
        }

        static T read<T>(string fileName)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), KnownTypes);
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
