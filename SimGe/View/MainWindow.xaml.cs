/*
 * Main window code-behind that opens recent projects from the menu and saves options on closing;
 * both cast DataContext to the project manager, so it must be set first.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            CRecentProjects.MenuClick += (s, e) => OpenRecentProject(e.Filepath);
            Closing += MainWindow_Closing;
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            var VM = (ViewModel.CProjectManagerVM)DataContext;
            VM.Options.Save();
        }

        private void OpenRecentProject(string projectFile)
        {
            var VM = (ViewModel.CProjectManagerVM)DataContext;
            // A recent project opens only when no project is loaded yet.
            if(VM.ProjectRepository.IsEmpty())
                VM.OpenProject.Execute(projectFile);
        }
    }
}
