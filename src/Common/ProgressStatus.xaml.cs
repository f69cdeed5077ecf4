#region NameSpaces...
using System;
using System.Windows;
using System.ComponentModel;
#endregion

#region iPrintLite.Windows...
namespace iPrintLite.Common
{
    /// <summary>
    /// Modal window showing the progress of a background task
    /// </summary>
    public class ProgressStatusWindow : Window
    {
        #region Members...
        private ProgressStatusViewModel _viewModel;
        #endregion

        #region Interfaces...
        internal ProgressStatusViewModel ViewModel { get => _viewModel; set { _viewModel = value; DataContext = ViewModel; } }
        public void DoWorkWithModal(Action<IProgress<object>> work)
        {
            // The worker starts only once the window has loaded, so the dialog is visible before
            // work begins.
            Loaded += (s, args) =>
            {
                BackgroundWorker w = new BackgroundWorker();
                // Created on the UI thread, so reports from the worker reach the view model on
                // that thread.
                Progress<object> progress = new Progress<object>((data) => ViewModel.ProgressUpdate<object>(data));

                // Define a handler for the DoWork event
                w.DoWork += (object sender, DoWorkEventArgs workerArgs) => work(progress);
                w.RunWorkerAsync();
            };

            // Blocks until the window closes; the Loaded handler must be attached before this
            // call.
            ShowDialog();
        }
        public ProgressStatusWindow()
        {
        }
        #endregion
    }
}
#endregion
