using System;
using System.IO;
using System.Text;
using SimGe.Helpers;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The user's options, kept in the options file under the user's application data folder:
    /// the recently used projects.
    /// </summary>
    public class COptions
    {
        /// <summary>
        /// Gets the recently used project files.
        /// </summary>
        public CMruList Mru { get; set; }

        public COptions()
        {
            Mru = new CMruList();
        }

        static string FileName
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Strings.OptionsFile; }
        }

        /// <summary>
        /// Reads the options file, if there is one.
        /// </summary>
        public void Load()
        {
            if (File.Exists(FileName))
            {
                COptions stored = CSerializer.XmlToObject<COptions>(FileName);
                Mru.Clear();
                foreach (string file in stored.Mru)
                    Mru.Add(file);
            }
        }

        /// <summary>
        /// Writes the options file, in UTF-16 as the project file is.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, CSerializer.ObjectToXml(this), Encoding.Unicode);
        }
    }
}
