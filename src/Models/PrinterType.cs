namespace belmeTix.AppCommon.Models
{
    /// <summary>
    /// Defines printer types
    /// 
    /// NOTE: these identifiers must match the values in screencheck.printer_type 
    ///
    /// </summary>
    public enum PrinterType : int
    {
        /// <summary>
        /// Default (None)
        /// </summary>
        None = -1,

        /// <summary>
        /// Zebra Label Printer ZD410
        /// </summary>
        ZebraZD410 = 8,

        /// <summary>
        /// Dym0450 4XL Printer
        /// </summary>
        Dym0450 = 9,

    }
}
