namespace iPrintLite
{
    /// <summary>Command Type</summary>
    public enum PrintCommandType
    {
        /// <summary>Single Page Command Type</summary>
        PrintCommandType_Single,
        /// <summary>Multiple Pages Command Type</summary>
        PrintCommandType_Multiple
    };

    /// <summary> Print Page Orientation</summary>
    public enum UIPrintPageOrientation
    {
        /// <summary>Portrait</summary>
        [LocalizableDescription("STR_ORIENTATION_PORTRAIT")]
        Portrait = 3,
        /// <summary>Landscape</summary>
        [LocalizableDescription("STR_ORIENTATION_LANDSCAPE")]
        Landscape = 4
    };

    /// <summary>Paper Size</summary>
    public enum UIPrintPaperSize
    {
        /// <summary>A3</summary>
        [LocalizableDescription("STR_PAPER_SIZE_A3")]
        A3 = 0,
        /// <summary>A4</summary>
        [LocalizableDescription("STR_PAPER_SIZE_A4")]
        A4 = 1,
        /// <summary>A5</summary>
        [LocalizableDescription("STR_PAPER_SIZE_A5")]
        A5 = 2,
        /// <summary>B4</summary>
        [LocalizableDescription("STR_PAPER_SIZE_B4")]
        B4 = 3,
        /// <summary>B5</summary>
        [LocalizableDescription("STR_PAPER_SIZE_B5")]
        B5 = 4,
        /// <summary>Legal</summary>
        [LocalizableDescription("STR_PAPER_SIZE_LEGAL")]
        LEGAL = 5,
        /// <summary>Letter</summary>
        [LocalizableDescription("STR_PAPER_SIZE_LETTER")]
        LETTER = 6,
        /// <summary>Tabloid</summary>
        [LocalizableDescription("STR_PAPER_SIZE_TABLOID")]
        TABLOID = 7
    };

    /// <summary>Print options chosen for a job</summary>
    public class UIPrintOption
    {
        /// <summary>Number of copies</summary>
        public int Copies { get; set; } = 1;
        /// <summary>Paper size</summary>
        public UIPrintPaperSize PaperSize { get; set; } = UIPrintPaperSize.A4;
        /// <summary>Page orientation</summary>
        public UIPrintPageOrientation PageOrientation { get; set; } = UIPrintPageOrientation.Portrait;
        /// <summary>Print on both sides</summary>
        public bool BothSidedPrint { get; set; }
        /// <summary>Print in colour</summary>
        public bool ColorPrint { get; set; }
    }
}
