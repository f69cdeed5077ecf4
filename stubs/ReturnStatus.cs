// Stand-in for the result types of the print library's network part (iPrint.Common.Net), which
// can't be had here: the outcome of a server call, with the statuses that the program and the
// server stand-in name.
namespace iPrint.Common.Net
{
    public enum iResult
    {
        SUCCESS,
        FAILURE
    }

    public enum iStatus
    {
        OK,
        SERVER_NO_MOBILE_ENABLED,
        SERVER_NO_PRINTERS,
        INVALID_DOCUMENT,
        MULTIPLE_ERRORS,
        NO_PERMISSION,
        LOGIN_REQUIRED,
        AUTHENTICATION_FAILED,
        PRINTER_NOT_READY,
        PRINTER_NOT_FOUND,
        status_cmd_could_not_find_host,
        status_cmd_id_not_supported,
        status_cmd_id_not_supported_for_this_network
    }

    public class iReturnStatus
    {
        public iResult Result { get; set; }

        public iStatus Status { get; set; }

        public bool IsSuccess
        {
            get { return Result == iResult.SUCCESS; }
        }

        /// <summary>
        /// Sets the status, and the result that goes with it: SUCCESS for OK, FAILURE otherwise.
        /// The error code is the server's own, which no caller reads.
        /// </summary>
        public void SetStatus(iStatus status, int errorCode = 0)
        {
            Status = status;
            Result = status == iStatus.OK ? iResult.SUCCESS : iResult.FAILURE;
        }

        /// <summary>
        /// A new instance each call, since callers change what they get.
        /// </summary>
        public static iReturnStatus SuccessStatus()
        {
            return new iReturnStatus { Result = iResult.SUCCESS, Status = iStatus.OK };
        }
    }
}
