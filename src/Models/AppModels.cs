/*
 * Holds small settings objects read from and written to JSON through Newtonsoft attributes, one
 * class per feature area. Each parameterless constructor sets every field to false, zero, empty or
 * None, and the deserializer runs that constructor before filling values, so any key missing from
 * the JSON keeps those defaults. The JSON keys come from the attributes and can differ from the
 * field names, as with MassShift and the shortened symbology keys. Renaming a field therefore
 * leaves the stored format alone, while changing a key stops older JSON from filling that field.
 */
using System.Collections.Generic;
using PCA_DataMod;
using Newtonsoft.Json;
using belmeTix.AppCommon.Util;

namespace belmeTix.AppCommon.Models
{
    public class EodConfig
    {
        [JsonProperty("MassShift")]
        public bool AllowMassCloseShift;

        public EodConfig()
        {
            AllowMassCloseShift = false;
        }
    }

    public class PaymentDef
    {
        [JsonProperty("hideCheck")]
        public bool hideCheck;

        [JsonProperty("hideDebit")]
        public bool hideDebit;

        [JsonProperty("hideEBT")]
        public bool hideEBT;

        [JsonProperty("hideGift")]
        public bool hideGift;

        public PaymentDef()
        {
            hideCheck = false;
            hideDebit = false;
            hideEBT = false;
            hideGift = false;
        }
    }

    public class Tax
    {
        [JsonProperty("CustomTax")]
        public CustomTaxType CustomTax;

        [JsonProperty("BevTax")]
        public bool BevTax;

        public Tax()
        {
            CustomTax = CustomTaxType.None;
            BevTax = false;
        }
    }

    public class Customization
    {
        [JsonProperty("AutoRecycler")]
        public bool AutoRecycler;

        [JsonProperty("TabByLastName")]
        public bool TabByLastName;

        [JsonProperty("ShipCompliant")]
        public bool ShipCompliant;

        public Customization()
        {
            AutoRecycler = false;
            TabByLastName = false;
            ShipCompliant = false;
        }
    }

    public class InactivityLogout
    {
        [JsonProperty("EnableInactivity")]
        public bool EnableInactivity;

        /// <summary>
        /// The field takes any int, including zero or a negative number, whatever EnableInactivity
        /// says; the class itself does not tie the two together.
        /// </summary>
        [JsonProperty("InactivityTimeout")]
        public int InactivityTimeout;

        public InactivityLogout()
        {
            EnableInactivity = false;
            InactivityTimeout = 0;
        }
    }

    public class PickList
    {
        [JsonProperty("UsePickList")]
        public bool UsePickList;

        [JsonProperty("PickListName")]
        public string PickListName;

        public PickList()
        {
            UsePickList = false;
            // Starts as an empty string rather than null, so a fresh object can be read without a
            // null check unless the JSON explicitly sets it to null.
            PickListName = string.Empty;
        }
    }

    public class Symbology
    {
        /// <summary>
        /// Each UPC symbology has a first and a last drop flag, while EAN8 and EAN13 carry only the
        /// last one.
        /// </summary>
        [JsonProperty("UPCADropF")]
        public bool UPCADropFirst;

        [JsonProperty("UPCADropL")]
        public bool UPCADropLast;

        [JsonProperty("UPCE0DropF")]
        public bool UPCE0DropFirst;

        [JsonProperty("UPCE0DropL")]
        public bool UPCE0DropLast;

        [JsonProperty("UPCE1DropF")]
        public bool UPCE1DropFirst;

        [JsonProperty("UPCE1DropL")]
        public bool UPCE1DropLast;

        [JsonProperty("EAN8DropL")]
        public bool EAN8DropLast;

        [JsonProperty("EAN13DropL")]
        public bool EAN13DropLast;

        public Symbology()
        {
            UPCADropFirst = false;
            UPCADropLast = false;
            UPCE0DropFirst = false;
            UPCE0DropLast = false;
            UPCE1DropFirst = false;
            UPCE1DropLast = false;
            EAN8DropLast = false;
            EAN13DropLast = false;
        }
    }

    public class CashAlert
    {
        [JsonProperty("MinCashAlert")]
        public decimal MinCashAlert;

        [JsonProperty("MinCashLockup")]
        public decimal MinCashLockup;

        public CashAlert()
        {
            MinCashAlert = 0M;
            MinCashLockup = 0M;
        }
    }

    public class CustomPayment
    {
        /// <summary>
        /// These properties have no JsonProperty attributes, so they serialize under their own
        /// names, lower-case list names included.
        /// </summary>
        public bool AcceptCustomPayment { get; set; }
        public List<string> customPlatforms { get; set; }

        public List<string> customTenders { get; set; }

        public CustomPayment()
        {
            AcceptCustomPayment = false;
            // Both lists start empty rather than null, so a newly built object can be enumerated
            // at once.
            this.customPlatforms = new List<string>();
            this.customTenders = new List<string>();
        }
    }
}
