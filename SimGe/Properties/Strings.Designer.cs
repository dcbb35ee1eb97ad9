#pragma warning disable 1591

namespace SimGe.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen ResGen dann erneut aus,
    // oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SimGe.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }
        
        public static string AppVersion {
            get {
                return ResourceManager.GetString("AppVersion", resourceCulture);
            }
        }

        public static string Cmd_CreateProject {
            get {
                return ResourceManager.GetString("Cmd_CreateProject", resourceCulture);
            }
        }

        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }

        public static string DeafultOptionsFile {
            get {
                return ResourceManager.GetString("DeafultOptionsFile", resourceCulture);
            }
        }

        public static string DefaultName_Fom {
            get {
                return ResourceManager.GetString("DefaultName_Fom", resourceCulture);
            }
        }

        public static string DefaultName_Project {
            get {
                return ResourceManager.GetString("DefaultName_Project", resourceCulture);
            }
        }

        public static string DefaultPath_Fom {
            get {
                return ResourceManager.GetString("DefaultPath_Fom", resourceCulture);
            }
        }

        public static string DefaultPath_Project {
            get {
                return ResourceManager.GetString("DefaultPath_Project", resourceCulture);
            }
        }

        public static string DefaultPath_Resource {
            get {
                return ResourceManager.GetString("DefaultPath_Resource", resourceCulture);
            }
        }
        
        public static string DefaultPath_SourceCode {
            get {
                return ResourceManager.GetString("DefaultPath_SourceCode", resourceCulture);
            }
        }

        public static string DefaultPath_Tmp {
            get {
                return ResourceManager.GetString("DefaultPath_Tmp", resourceCulture);
            }
        }

        public static string DonateLink {
            get {
                return ResourceManager.GetString("DonateLink", resourceCulture);
            }
        }

        public static string Err_Project_FileNameMissing {
            get {
                return ResourceManager.GetString("Err_Project_FileNameMissing", resourceCulture);
            }
        }

        public static string ExplorerTitle_CodeExplorer {
            get {
                return ResourceManager.GetString("ExplorerTitle_CodeExplorer", resourceCulture);
            }
        }

        public static string ExplorerTitle_FAM {
            get {
                return ResourceManager.GetString("ExplorerTitle_FAM", resourceCulture);
            }
        }

        public static string ExplorerTitle_FomExplorer {
            get {
                return ResourceManager.GetString("ExplorerTitle_FomExplorer", resourceCulture);
            }
        }

        public static string Extension_Fam {
            get {
                return ResourceManager.GetString("Extension_Fam", resourceCulture);
            }
        }

        public static string Extension_Fom {
            get {
                return ResourceManager.GetString("Extension_Fom", resourceCulture);
            }
        }

        public static string Extension_Project {
            get {
                return ResourceManager.GetString("Extension_Project", resourceCulture);
            }
        }

        public static string LicensedTo {
            get {
                return ResourceManager.GetString("LicensedTo", resourceCulture);
            }
        }
        
        public static string OptionsFile {
            get {
                return ResourceManager.GetString("OptionsFile", resourceCulture);
            }
        }

        public static string PocEmail {
            get {
                return ResourceManager.GetString("PocEmail", resourceCulture);
            }
        }

        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        public static string RaconVersion {
            get {
                return ResourceManager.GetString("RaconVersion", resourceCulture);
            }
        }

        public static string SampleChatProjectFile {
            get {
                return ResourceManager.GetString("SampleChatProjectFile", resourceCulture);
            }
        }

        public static string SampleProjectPath {
            get {
                return ResourceManager.GetString("SampleProjectPath", resourceCulture);
            }
        }

        public static string SampleStmsProjectFile {
            get {
                return ResourceManager.GetString("SampleStmsProjectFile", resourceCulture);
            }
        }

        public static string TemplateFile1516Fdd {
            get {
                return ResourceManager.GetString("TemplateFile1516Fdd", resourceCulture);
            }
        }

        public static string TemplateFileMIM {
            get {
                return ResourceManager.GetString("TemplateFileMIM", resourceCulture);
            }
        }

        public static string TemplateFileMom13 {
            get {
                return ResourceManager.GetString("TemplateFileMom13", resourceCulture);
            }
        }

        public static string ValidationError1 {
            get {
                return ResourceManager.GetString("ValidationError1", resourceCulture);
            }
        }

        public static string ValidationError10 {
            get {
                return ResourceManager.GetString("ValidationError10", resourceCulture);
            }
        }

        public static string ValidationError11 {
            get {
                return ResourceManager.GetString("ValidationError11", resourceCulture);
            }
        }
        
        public static string ValidationError12 {
            get {
                return ResourceManager.GetString("ValidationError12", resourceCulture);
            }
        }

        public static string ValidationError2 {
            get {
                return ResourceManager.GetString("ValidationError2", resourceCulture);
            }
        }

        public static string ValidationError3 {
            get {
                return ResourceManager.GetString("ValidationError3", resourceCulture);
            }
        }

        public static string ValidationError4 {
            get {
                return ResourceManager.GetString("ValidationError4", resourceCulture);
            }
        }

        public static string ValidationError5 {
            get {
                return ResourceManager.GetString("ValidationError5", resourceCulture);
            }
        }

        public static string ValidationError6 {
            get {
                return ResourceManager.GetString("ValidationError6", resourceCulture);
            }
        }

        public static string ValidationError7 {
            get {
                return ResourceManager.GetString("ValidationError7", resourceCulture);
            }
        }
        
        public static string ValidationError8 {
            get {
                return ResourceManager.GetString("ValidationError8", resourceCulture);
            }
        }

        public static string ValidationError9 {
            get {
                return ResourceManager.GetString("ValidationError9", resourceCulture);
            }
        }

        public static string WebSite {
            get {
                return ResourceManager.GetString("WebSite", resourceCulture);
            }
        }

        public static string WorkspaceTitle_CodeGen {
            get {
                return ResourceManager.GetString("WorkspaceTitle_CodeGen", resourceCulture);
            }
        }

        public static string WorkspaceTitle_CreateProject {
            get {
                return ResourceManager.GetString("WorkspaceTitle_CreateProject", resourceCulture);
            }
        }

        public static string WorkspaceTitle_FAM {
            get {
                return ResourceManager.GetString("WorkspaceTitle_FAM", resourceCulture);
            }
        }
        
        public static string WorkspaceTitle_OMEditor {
            get {
                return ResourceManager.GetString("WorkspaceTitle_OMEditor", resourceCulture);
            }
        }

        public static string WorkspaceTitle_Options {
            get {
                return ResourceManager.GetString("WorkspaceTitle_Options", resourceCulture);
            }
        }

        public static string WorkspaceTitle_ProjectSettings {
            get {
                return ResourceManager.GetString("WorkspaceTitle_ProjectSettings", resourceCulture);
            }
        }

        public static string WorkspaceTitle_Report {
            get {
                return ResourceManager.GetString("WorkspaceTitle_Report", resourceCulture);
            }
        }

        public static string WorkspaceTitle_StartPage {
            get {
                return ResourceManager.GetString("WorkspaceTitle_StartPage", resourceCulture);
            }
        }
    }
}
