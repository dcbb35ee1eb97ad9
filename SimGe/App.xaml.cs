/*
 * Starts the application by building the main window and the project manager view model, opening a
 * project named by the first command-line argument, and showing the window with the manager as its
 * data context.
 */
using SimGe.View;
using SimGe.ViewModel;
using System;
using System.Windows;
using System.Windows.Markup;

namespace SimGe
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        static App()
        {
            // WPF formats bound values as en-US unless the language is overridden, so every
            // element is made to use the current culture instead.
            FrameworkElement.LanguageProperty.OverrideMetadata(
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(
            XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var window = new MainWindow();
            var manager = new CProjectManagerVM();
            if (e.Args.Length > 0)
            {
                manager.OpenProject.Execute(e.Args[0]);
            }
            // When the manager requests to close 
            // close the window
            EventHandler handler = null;
            handler = new EventHandler(delegate { manager.RequestClose -= handler; window.Close(); });
            manager.RequestClose += handler;

            window.DataContext = manager;
            window.Show();
        }
    }
}
