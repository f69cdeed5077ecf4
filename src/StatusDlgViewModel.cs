using iPrintLite.Common;
using iPrintLite.Localization;
using System.Collections.ObjectModel;
using System.Linq;

namespace iPrintLite
{
    /// <summary>
    /// Backs the status dialog of a print run: the documents as they are submitted, then the
    /// outcome of the whole run.
    /// </summary>
    public class StatusDlgViewModel : ProgressStatusViewModel
    {
        private ObservableCollection<PrintDocument> _documents = new ObservableCollection<PrintDocument>();

        public StatusDlgViewModel(ApplicationController controller)
        {
            Controller = controller;
        }

        public bool IsRetrySelected { get; set; }

        public ObservableCollection<PrintDocument> Documents
        {
            get { return _documents; }
        }

        /// <summary>
        /// Each submitted document is listed. The final report gets the caption and message of the
        /// run's status: success, or how many of the listed documents failed.
        /// </summary>
        public override void ProgressUpdate<T>(T data)
        {
            ProgressData progressData = data as ProgressData;
            if (progressData != null && progressData.data is PrintDocument printDocument)
            {
                _documents.Add(printDocument);
            }
            if (progressData != null && progressData.completed)
            {
                if (progressData.status.IsSuccess)
                {
                    progressData.caption = Resources.STR_STATUS_HEADER_SUCCESS;
                    progressData.message = Resources.STR_STATUS_MSG_PRINT_JOB_SUCCESS;
                }
                else
                {
                    progressData.caption = Resources.STR_STATUS_HEADER_FAILED;
                    progressData.message = string.Format(Resources.STR_STATUS_MSG_PRINT_JOB_FAILED_COUNTS,
                        _documents.Count(document => !document.PrintStatus.IsSuccess), _documents.Count);
                }
            }
            base.ProgressUpdate(data);
        }
    }
}
