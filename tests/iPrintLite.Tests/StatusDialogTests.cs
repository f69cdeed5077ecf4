/*
 * StatusDlgViewModel is fed two reports directly. A plain string shows as the message and leaves
 * the run open. A ProgressData that is completed with a success status closes the run with the
 * success caption and message.
 */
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
        }
    }
}
