using iPrint.Common.Net;
using iPrintLite;
using iPrintLite.Localization;
using Xunit;

namespace iPrintLite.Tests
{
    public class StatusDialogTests
    {
        [Fact]
        public void TheFinalReportGivesTheRunsOutcome()
        {
            var controller = new ApplicationController();
            var success = new StatusDlgViewModel(controller);
            success.ProgressUpdate<object>(Resources.STR_STATUS_SUBMIT);
            Assert.Equal(Resources.STR_STATUS_SUBMIT, success.Message);
            Assert.False(success.IsCompleted);

            success.ProgressUpdate<object>(new ProgressData { completed = true, status = iReturnStatus.SuccessStatus() });
            Assert.True(success.IsCompleted);
            Assert.Equal(Resources.STR_STATUS_HEADER_SUCCESS, success.Caption);
            Assert.Equal(Resources.STR_STATUS_MSG_PRINT_JOB_SUCCESS, success.Message);

            var failed = new StatusDlgViewModel(controller);
            var errors = new iReturnStatus();
            errors.SetStatus(iStatus.MULTIPLE_ERRORS);
            failed.ProgressUpdate<object>(new ProgressData { completed = true, status = errors });
            Assert.Equal(Resources.STR_STATUS_HEADER_FAILED, failed.Caption);
            Assert.Equal(string.Format(Resources.STR_STATUS_MSG_PRINT_JOB_FAILED_COUNTS, 0, 0), failed.Message);
        }
    }
}
