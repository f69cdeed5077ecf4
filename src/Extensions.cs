using iPrint.Common.Net;
using iPrintLite.Localization;
using System;

namespace iPrintLite
{
    /// <summary>
    /// Conversions shared by the controller, the view models and the data wrappers.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Converts one enum to another by numeric value, e.g. a server's media type to the paper
        /// size shown.
        /// </summary>
        public static T Convert<T>(this Enum value) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), System.Convert.ToInt64(value));
        }

        /// <summary>
        /// The text shown for a status; any status without one of its own reads as failed.
        /// </summary>
        public static string GetLocaleMessage(this iStatus status)
        {
            switch (status)
            {
                case iStatus.OK:
                    return Resources.STR_STATUS_SUCCESS;
                case iStatus.SERVER_NO_PRINTERS:
                    return Resources.STR_MSG_NO_PRINTER_FOUND;
                case iStatus.SERVER_NO_MOBILE_ENABLED:
                    return Resources.STR_MSG_SERVICE_UNAVAILABLE;
                case iStatus.status_cmd_could_not_find_host:
                    return Resources.STR_MSG_SERVER_UNREACHABLE;
                case iStatus.status_cmd_id_not_supported:
                case iStatus.status_cmd_id_not_supported_for_this_network:
                    return Resources.STR_MSG_INVALID_SERVER;
                case iStatus.INVALID_DOCUMENT:
                    return Resources.STR_MSG_FILE_DOESNOT_EXIST;
                case iStatus.NO_PERMISSION:
                    return Resources.STR_MSG_FILE_ACCESS_DENIED;
                case iStatus.LOGIN_REQUIRED:
                    return Resources.STR_STATUS_LOGIN_REQUIRED;
                case iStatus.AUTHENTICATION_FAILED:
                    return Resources.STR_PRINTER_STATUS_AUTHENTICATION_FAILED;
                case iStatus.PRINTER_NOT_READY:
                    return Resources.STR_PRINTER_STATUS_NOT_READY;
                case iStatus.PRINTER_NOT_FOUND:
                    return Resources.STR_PRINTER_STATUS_NOT_AVAILABLE;
                default:
                    return Resources.STR_SUBMIT_FAILED;
            }
        }
    }
}
