using System.Windows;

namespace SimGe.Helpers
{
    /// <summary>
    /// Shows a message to the user with an OK button.
    /// </summary>
    public static class SimGeMessageBox
    {
        /// <summary>
        /// Shows the message with the given icon and caption.
        /// </summary>
        /// <param name="message">The message text.</param>
        /// <param name="image">The icon.</param>
        /// <param name="caption">The title of the box.</param>
        /// <returns>The button the user pressed.</returns>
        public static MessageBoxResult Show(string message, MessageBoxImage image, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButton.OK, image);
        }
    }
}
