/*
 * Runs a caller-supplied asynchronous task on a BackgroundWorker once this modal window has
 * loaded. Progress reports go to the view model, and a failed task is logged and reported as a
 * completed failure. ViewModel must be set before DoWorkWithModal is called, since both callbacks
 * dereference it.
 */
#region NameSpaces...
using iPrint.Common.Logging;
using iPrint.Common.Net;
using System;
using System.Windows;
using System.ComponentModel;
using System.Threading.Tasks;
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
        /// <summary>
        /// Setting the view model also makes it the DataContext, so bindings follow it.
        /// </summary>
        internal ProgressStatusViewModel ViewModel { get => _viewModel; set { _viewModel = value; DataContext = ViewModel; } }
        public void DoWorkWithModal(Func<IProgress<object>, Task> work)
        {
            // The work starts on Loaded because ShowDialog below blocks until the window closes.
            Loaded += (s, args) =>
            {
                BackgroundWorker w = new BackgroundWorker();
                // Progress<object> is created on the UI thread here, so ProgressUpdate runs on
                // that thread.
                Progress<object> progress = new Progress<object>((data) => ViewModel.ProgressUpdate<object>(data));

                // Define a handler for the DoWork event. It waits for the work, so that its error
                // reaches the completion handler, which ends the dialog's task as failed.
                w.DoWork += (object sender, DoWorkEventArgs workerArgs) => work(progress).GetAwaiter().GetResult();
                w.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs completedArgs) =>
                {
                    // A successful run sends no update from here.
                    if (completedArgs.Error != null)
                    {
                        Logger.Error(completedArgs.Error, "DoWorkWithModal() : Exception occured.");
                        ViewModel.ProgressUpdate<object>(new ProgressData
                        {
                            completed = true,
                            status = new iReturnStatus() { Result = iResult.FAILURE, Status = iStatus.MULTIPLE_ERRORS },
                            message = completedArgs.Error.Message
                        });
                    }
                };
                w.RunWorkerAsync();
            };

            ShowDialog();
        }
        public ProgressStatusWindow()
        {
        }
        #endregion
    }
}
#endregion
