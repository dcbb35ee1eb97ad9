using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SimGe
{
    /// <summary>
    /// Base of the view models and of the model classes that the views bind to directly: a display
    /// name, property change notification and disposal.
    /// </summary>
    /// <remarks>
    /// It is a reference data contract because SmgOm, a reference data contract itself, derives
    /// from it, and the serializer wants the same IsReference setting along the hierarchy; it adds
    /// no data member.
    /// </remarks>
    [DataContract(IsReference = true)]
    public abstract class CViewModelBase : INotifyPropertyChanged, IDisposable
    {
        #region DisplayName
        /// <summary>
        /// Gets or sets the name shown for this object, such as a workspace tab title.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (value != _displayName)
                {
                    _displayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }
        string _displayName;
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised when a property of this object has a new value.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Called when this object is removed from the application. It holds nothing that needs
        /// releasing.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
