/*
 * Declares two int-backed enums, for tray job submission states and user printer settings, each
 * member with a fixed explicit value.
 */
namespace iPrint
{
    public enum TrayJobStateEnum : int
    {
        TRAY_JOB_STATE_SUBMIT_FAILED = 7,
        TRAY_JOB_STATE_SUBMITTED = 8
    }

    public enum IPrintIniUserPrintersEnum : int
    {
        IPRINT_INI_USER_PRINTERS_WINDOWS_DEFAULT = 0,
        IPRINT_INI_USER_PRINTERS_TRY_USER = 1,
        IPRINT_INI_USER_PRINTERS_ONLY = 2,
        IPRINT_INI_USER_PRINTERS_WORKSTATION_ONLY = 3,
        /// <summary>
        /// This value lies outside the 0 to 3 run of the other members.
        /// </summary>
        IPRINT_INI_USER_PRINTERS_INITIALIZE = 1003
    };
}
