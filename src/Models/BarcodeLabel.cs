namespace belmeTix.AppCommon.Models
{
    /// <summary>
    /// Defines barcode label types
    /// </summary>
    public enum BarcodeLabel : uint
    {
        /// <summary>
        /// Default label/none
        /// </summary>
        [System.ComponentModel.Description("None")]
        None = 0,

        //dymo lables
        /// <summary>
        /// Dymo 2-1/8"X3-3/16"
        /// </summary>
        [System.ComponentModel.Description("Dymo_30333")]
        Dymo30333 = 1,

        /// <summary>
        /// Dymo 2-1/4"X4"
        /// </summary>
        [System.ComponentModel.Description("Dymo_30336")]
        Dymo30336 = 2,

        /// <summary>
        /// Dymo 3-1/2"X1-1/8"
        /// </summary>
        [System.ComponentModel.Description("Dymo_30256")]
        Dymo30256 = 3,

        //Dymo 4"X2-5/8"
        /// <summary>
        /// Dymo 
        /// </summary>
        [System.ComponentModel.Description("Dymo_30299")]
        Dymo30299 = 4,

        //Dymo 1-1/4"X2-1/8"
        /// <summary>
        /// Dymo 
        /// </summary>
        [System.ComponentModel.Description("Dymo_30334")]
        Dymo30334 = 5,

        /// <summary>
        /// Zebra 2"X1"
        /// </summary>
        [System.ComponentModel.Description("Zebra_10015341")]
        Zebra10015341 = 21,

        /// <summary>
        /// Zebra 2"X1"
        /// </summary>
        [System.ComponentModel.Description("Zebra_10010053")]
        Zebra10010053 = 22,

        //Zebra 2-1/4"X1-1/4"
        /// <summary>
        /// Zebra 
        /// </summary>
        [System.ComponentModel.Description("Zebra_10010064")]
        Zebra10010064 = 23,

        /// <summary>
        /// Zebra 1"X3-1/2"
        /// </summary>
        [System.ComponentModel.Description("Zebra_18930")]
        Zebra18930 = 24,

        /// <summary>
        /// Zebra Horizontal 2.25 x1.20 Label. (To be used for Gencode 128 with Zebra ZD-410)
        /// </summary>
        [System.ComponentModel.Description("Zebra_03021520")]
        Zebra03021520 = 25,

    }

}
