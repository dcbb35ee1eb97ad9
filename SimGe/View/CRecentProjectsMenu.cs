using System;
using System.Windows;
using System.Windows.Controls;

namespace SimGe.View
{
    /// <summary>
    /// A menu whose items are the recently used project files (its ItemsSource); clicking one
    /// raises MenuClick with that file.
    /// </summary>
    public class CRecentProjectsMenu : MenuItem
    {
        /// <summary>
        /// Raised when a recent project file is clicked.
        /// </summary>
        public event EventHandler<CRecentProjectEventArgs> MenuClick;

        public CRecentProjectsMenu()
        {
            AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnItemClick));
        }

        void OnItemClick(object sender, RoutedEventArgs e)
        {
            // The generated item of a file has the file as its data context.
            MenuItem item = e.OriginalSource as MenuItem;
            if (item != null && item != this && MenuClick != null)
                MenuClick(this, new CRecentProjectEventArgs(item.DataContext as string));
        }
    }

    /// <summary>
    /// The project file clicked in the recent projects menu.
    /// </summary>
    public class CRecentProjectEventArgs : EventArgs
    {
        public string Filepath { get; private set; }

        public CRecentProjectEventArgs(string filepath)
        {
            Filepath = filepath;
        }
    }
}
