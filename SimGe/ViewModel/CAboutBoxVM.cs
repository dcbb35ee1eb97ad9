using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The about box: the product, its version and copyright.
    /// </summary>
    public class CAboutBoxVM
    {
        public string Title
        {
            get { return "About " + Strings.ProductName; }
        }

        public string ProductName
        {
            get { return Strings.ProductName; }
        }

        public string Version
        {
            get { return Strings.AppVersion; }
        }

        public string Copyright
        {
            get { return Strings.Copyright; }
        }
    }
}
