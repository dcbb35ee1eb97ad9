using System;

using System.IO;

namespace SimGe.CodeGenerator
{
    public abstract class CCodeGenerator
    {
        protected CWriter writer;
        protected string nameSpace;
        protected CodeGeneratorSettings settings;

        /// <summary>
        /// Reads whatever the writer holds at the moment of the call, so it reflects all output
        /// built so far.
        /// </summary>
        public string SourceCode { get { return writer.ToString(); } }

        public CCodeGenerator(CodeGeneratorSettings _settings)
        {
            // Subclass constructors run after this line and may replace nameSpace; both
            // object-model generators append ".Som".
            writer = new CWriter(_settings);
            settings = _settings;
            nameSpace = _settings.NameSpace;
        }

        protected void Save(string _file)
        {
            // The backslash separator makes this a Windows-style path, and the parent folder of
            // the joined path is what gets created next if it is missing.
            string fullName = settings.Path + @"\" + _file;

            // Make sure parents exist
            if (!Directory.Exists(Path.GetDirectoryName(fullName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fullName));
            }
            // FileMode.Create overwrites an existing file of that name, and FileShare.None keeps
            // other handles from opening it during the write.
            FileStream filestream = new FileStream(fullName, FileMode.Create, FileAccess.Write, FileShare.None);
            using (StreamWriter awriter = new StreamWriter(filestream))
            {
                awriter.Write(SourceCode);
                awriter.Flush();
                awriter.Close();
            }    
            filestream.Close();
        }

        protected void generateHeader(string _className, string _summary)
        {
            writer.WriteLine(@"// **************************************************************************************************");
            writer.WriteLine(@"//		" + _className);
            writer.WriteLine(@"//");
            writer.WriteLine(@"//		generated");
            writer.WriteLine(@"//			by		: 	" + SimGe.Properties.Strings.AppTitle + " v." + SimGe.Properties.Strings.AppVersion);
            // The "F" format gives the full date and long time in the current culture, so each
            // run's header differs.
            writer.WriteLine(@"//			at		: 	" + DateTime.Now.ToString("F"));
            writer.WriteLine(@"//		compatible with		: 	RACoN v." + SimGe.Properties.Strings.RaconVersion);
            writer.WriteLine(@"//");
            writer.WriteLine(@"//		copyright		: 	(C) " + settings.Copyright);
            writer.WriteLine(@"//		email			: 	" + settings.Email);

            writer.WriteLine(@"// **************************************************************************************************");
            writer.WriteLine(_summary);
            writer.WriteLine();
        }

        protected void generateUsingStatements()
        {
            writer.WriteLine(@"using System;");
            writer.WriteLine(@"using RACoN;");
        }

    }
}
