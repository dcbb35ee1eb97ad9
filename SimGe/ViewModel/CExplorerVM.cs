/*
 * Base for explorer panel view models, exposing Close and View commands that raise the
 * RequestClose and RequestView events for whatever hosts the panel.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SimGe.Commands;

namespace SimGe.ViewModel
{
    public abstract class CExplorerVM : CViewModelBase
    {
        // Constructors
        protected CExplorerVM()
        { }

        #region Close Command

        // Close command
        CRelayCommand _closeCommand;
        public ICommand Close
        {
            get
            {
                // Built on first access and cached, so every binding receives the same command
                // instance.
                if (_closeCommand == null)
                {
                    _closeCommand = new CRelayCommand(param => this.OnRequestClose());
                }

                return _closeCommand;
            }
        }

        // RequestClose 
        public event EventHandler RequestClose;

        void OnRequestClose()
        {
            // Copying the delegate to a local first means a handler unsubscribing between the null
            // check and the call cannot cause a null invocation.
            EventHandler handler = this.RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion


        #region View command

        // View command
        CRelayCommand _view;
        public ICommand View
        {
            get
            {
                if (_view == null)
                {
                    _view = new CRelayCommand(param => this.OnRequestView());
                }

                return _view;
            }
        }

        // RequestView 
        public event EventHandler RequestView;

        void OnRequestView()
        {
            EventHandler handler = this.RequestView;
            // Same pattern as OnRequestClose; with no subscribers, executing View does nothing.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion



    }
}
