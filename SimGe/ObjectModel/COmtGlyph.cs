using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// The glyph of an object model: an image kept as the base64 text that the FDD glyph element
    /// holds, and its attributes.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtGlyph : INotifyPropertyChanged
    {
        private ImageSource _ImageSource;

        #region .NET Class Properties

        /// <summary>
        /// The image file in base64, the text of the FDD glyph element.
        /// </summary>
        [DataMember]
        public string Binary { get; set; }

        [DataMember]
        public string Href { get; set; }

        /// <summary>
        /// The image format, such as "PNG".
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Alt { get; set; }

        [DataMember]
        public short Height { get; set; }

        [DataMember]
        public short Width { get; set; }

        /// <summary>
        /// The image to show. It is read from Binary when first asked for; setting an image loaded
        /// from a file stores the bytes of that file in Binary.
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                if (_ImageSource == null && !string.IsNullOrEmpty(Binary))
                {
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = new MemoryStream(Convert.FromBase64String(Binary));
                    image.EndInit();
                    _ImageSource = image;
                }
                return _ImageSource;
            }
            set
            {
                _ImageSource = value;
                BitmapImage image = value as BitmapImage;
                if (image != null && image.UriSource != null && image.UriSource.IsFile)
                {
                    Binary = Convert.ToBase64String(File.ReadAllBytes(image.UriSource.LocalPath));
                }
                OnPropertyChanged("ImageSource");
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// No image; the texts are empty rather than null because the FDD export writes them as
        /// attributes.
        /// </summary>
        public COmtGlyph()
        {
            Binary = "";
            Href = "";
            Type = "";
            Alt = "";
        }

        #endregion
        #region INotifyPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
