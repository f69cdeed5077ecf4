#region NameSpaces...
using iPrint.Common.Net;
#endregion

#region iPrintLite...
namespace iPrintLite
{
    /// <summary>
    /// One report of a background task: a step's data, or with completed set, the final status
    /// </summary>
    public class ProgressData
    {
        public bool completed;
        public iReturnStatus status;
        public string caption;
        public string message;
        public object data;
    }
}
#endregion

#region iPrintLite.Common...
namespace iPrintLite.Common
{
    /// <summary>
    /// View model of a ProgressStatusWindow: caption, message and whether the task has completed
    /// </summary>
    public class ProgressStatusViewModel : BaseViewModel
    {
        #region Members...
        private string _caption;
        private string _message;
        private bool _isCompleted;
        #endregion

        #region Interfaces...
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnPropertyChanged("Caption"); }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; OnPropertyChanged("Message"); }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; OnPropertyChanged("IsCompleted"); }
        }

        /// <summary>
        /// A string becomes the message. A ProgressData sets the caption and message it carries,
        /// and whether the task has completed.
        /// </summary>
        public virtual void ProgressUpdate<T>(T data)
        {
            if (data is string message)
            {
                Message = message;
                return;
            }
            ProgressData progressData = data as ProgressData;
            if (progressData != null)
            {
                if (progressData.caption != null)
                {
                    Caption = progressData.caption;
                }
                if (progressData.message != null)
                {
                    Message = progressData.message;
                }
                IsCompleted = progressData.completed;
            }
        }
        #endregion
    }
}
#endregion
