/*
 * Declares the request and response shapes that are exchanged with a central service and written
 * and read through Newtonsoft.Json, where each JsonProperty attribute fixes the key used on the
 * wire whatever the C# name. Outgoing site data is built as a SiteProfileInfo tree. The
 * constructors of the shown types fill their members with non-null defaults, so a fresh profile
 * serializes as empty strings, zeros, false, empty lists and nested objects rather than nulls.
 * Queue traffic is wrapped in RabbitMqMessage around an EventMessage. Building a SiteProfileInfo
 * reads the shared CentralApiSettings instance, so that singleton must be usable first.
 */
using Newtonsoft.Json;
using belmeTix.AppCommon.CentralApi;
using belmeTix.Common.NonVisual;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Http;
using System.Windows.Controls;

namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// Request body identifying a site and user, serialized with the keys site_id and username.
    /// </summary>
    public class CapiStatus
    {
        [Newtonsoft.Json.JsonProperty("site_id")]
        public string SiteID { get; set; }
        [Newtonsoft.Json.JsonProperty("username")]
        public string UserName { get; set; }
    }

    /// <summary>
    /// Has no JsonProperty attributes, so its keys are the property names. Newtonsoft.Json falls
    /// back to a case-insensitive match when reading, so a site_id key still fills Site_ID.
    /// </summary>
    public class CapiStatusResponse
    {      
        public string Site_ID { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Carries the same two wire keys as CapiStatus.
    /// </summary>
    public class DownloadStatus
    {
        [Newtonsoft.Json.JsonProperty("site_id")]
        public string SiteID { get; set; }
        [Newtonsoft.Json.JsonProperty("username")]
        public string UserName { get; set; }
    }

    /// <summary>
    /// Properties without JsonProperty are read under their own names. The constructor gives each
    /// one a non-null default, so a member absent from the reply keeps an empty value instead of
    /// null; an explicit JSON null still overwrites it.
    /// </summary>
    public class DownloadStatusResponse
    {
        /// <summary>
        /// The reply's _id key lands here rather than under a key named id.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("_id")]
        public string id { get; set; }
        public string build { get; set; }
        public List<string> tags { get; set; }
        public string goLiveDate { get; set; }
        public string lastModifiedDate { get; set; }
        public string name { get; set; }
        public int size { get; set; }
        public string type { get; set; }
        public string directory { get; set; }
        public string acl { get; set; }
        public string path { get; set; }
        public string SSEKMSKeyId { get; set; }
        public string bucket { get; set; }
        public string contentDisposition { get; set; }
        public string contentType { get; set; }
        public string eTag { get; set; }
        public string ext { get; set; }
        public string filename { get; set; }
        public string key { get; set; }
        public string last_updated { get; set; }
        public string location { get; set; }
        /// <summary>
        /// This is a public field rather than a property, but Newtonsoft.Json still reads and
        /// writes it under the key metadata.
        /// </summary>
        public MetaData metadata;
        public string storageClass { get; set; }
        public string originalname { get; set; }
        public string site_id { get; set; }
        public string originalType { get; set; }

        public DownloadStatusResponse() {
            this.id = string.Empty;
            this.build = string.Empty;
            this.tags = new List<string>();
            this.goLiveDate = string.Empty;
            this.lastModifiedDate = string.Empty;
            this.name = string.Empty;
            this.size = 0;
            this.type = string.Empty;
            this.directory = string.Empty;
            this.acl = string.Empty;
            this.path = string.Empty;
            this.SSEKMSKeyId = string.Empty;
            this.bucket = string.Empty;
            this.contentDisposition = string.Empty;
            this.contentType = string.Empty;
            this.eTag = string.Empty;
            this.ext = string.Empty;
            this.filename = string.Empty;
            this.key = string.Empty;
            this.last_updated = string.Empty;
            this.location = string.Empty;
            this.metadata = new MetaData();
            this.storageClass = string.Empty;
            this.originalname = string.Empty;
            this.site_id = string.Empty;
            this.originalType = string.Empty;
        }
    }

    /// <summary>
    /// Declares no members, so keys inside an incoming metadata object are dropped on reading, and
    /// it serializes as an empty object.
    /// </summary>
    public class MetaData
    {
       
    }

    /// <summary>
    /// When serialized, the event is nested under eventMessage and callback sits beside it. Rawdata
    /// has no JsonProperty, so it goes out under its own name.
    /// </summary>
    public class RabbitMqMessage
    {
        [Newtonsoft.Json.JsonProperty("eventMessage")]
        public EventMessage EventMessage { get; set; }

        [Newtonsoft.Json.JsonProperty("callback")]
        public string Callback { get; set; }

        //To get blank data and send it without Json convertion
        public string Rawdata { get; set; }

        /// <summary>
        /// Starting with an empty EventMessage lets callers set its fields at once without a null
        /// check.
        /// </summary>
        public RabbitMqMessage()
        {
            this.EventMessage = new EventMessage();
        }
    }

    /// <summary>
    /// Nested in RabbitMqMessage, EventMsg ends up at the key path eventMessage.eventMessage.
    /// </summary>
    public class EventMessage
    {
        [Newtonsoft.Json.JsonProperty("params")]
        public string Params { get; set; }
        [Newtonsoft.Json.JsonProperty("requestHash")]
        public string RequestHash { get; set; }
        [Newtonsoft.Json.JsonProperty("eventMessage")]
        public string EventMsg { get; set; }
    }

    /// <summary>
    /// Marked Serializable like each nested type shown below, so the whole tree qualifies for
    /// runtime serializers as well as JSON.
    /// </summary>
    [Serializable]
    public class SiteProfileInfo
    {
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("posType")]
        public string PosType { get; set; }
        /// <summary>
        /// Company_Info_1 and Phone_1 go out as siteName and sitePhone. The C# names can change,
        /// but these keys must stay.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("siteName")]
        public string Company_Info_1 { get; set; }
        [Newtonsoft.Json.JsonProperty("sitePhone")]
        public string Phone_1 { get; set; }
        [Newtonsoft.Json.JsonProperty("siteAddress")]
        public siteAddress SiteAddress { get; set; }
        [Newtonsoft.Json.JsonProperty("storeID")]
        public string Store_ID { get; set; }
        [Newtonsoft.Json.JsonProperty("ccprocessor")]
        public List<ccProcessor> Ccprocessor { get; set; }
        [Newtonsoft.Json.JsonProperty("ccTLSVersion")]
        public string CcTlsVersion { get; set; }
        [Newtonsoft.Json.JsonProperty("gcTLSVersion")]
        public string GcTlsVersion { get; set; }
        [Newtonsoft.Json.JsonProperty("siteLicenseID")]
        public string SiteLicenseId { get; set; }
        [Newtonsoft.Json.JsonProperty("licensedPosCount")]
        public int LicensedPosCount { get; set; }
        [Newtonsoft.Json.JsonProperty("workstations")]
        public List<workstations> WorkStations { get; set; }
        [Newtonsoft.Json.JsonProperty("twentyFourHr")]
        public bool TwentyFourHr { get; set; }
        [Newtonsoft.Json.JsonProperty("startOfDay")]
        public string StartOfDay { get; set; }
        [Newtonsoft.Json.JsonProperty("endOfDay")]
        public string EndOfDay { get; set; }
        [Newtonsoft.Json.JsonProperty("serviceStyle")]
        public string ServiceStyle { get; set; }
        [Newtonsoft.Json.JsonProperty("prevDaySales")]
        public decimal PrevDaySales { get; set; }
        [Newtonsoft.Json.JsonProperty("prevDayTransactionCt")]
        public int PrevDayTransactionCt { get; set; }
        [Newtonsoft.Json.JsonProperty("activeStaffCount")]
        public int ActiveStaffCount { get; set; }
        [Newtonsoft.Json.JsonProperty("HPOSProducts")]
        public HPOSProducts HposProducts { get; set; }
        [Newtonsoft.Json.JsonProperty("licensedModules")]
        public string[] LicensedModules { get; set; }
        [Newtonsoft.Json.JsonProperty("loyaltyInterface")]
        public string LoyaltyInterface { get; set; }
        [Newtonsoft.Json.JsonProperty("supportingDealer")]
        public string SupportingDealer { get; set; }
        [Newtonsoft.Json.JsonProperty("salesTotals")]
        public SalesTotals SalesTotals { get; set; }

        public SiteProfileInfo()
        {
            // Uses the stored last profile upload time when there is one, otherwise the current
            // local time, and renders either with the round-trip format o under the invariant
            // culture. DateTime.Parse reads with the current culture and throws FormatException on
            // a stored value it cannot read, which fails the constructor. A parsed value without
            // offset has Kind Unspecified and prints with no offset, while DateTime.Now prints the
            // local offset. Newtonsoft.Json runs this constructor when reading a profile too.
            LastUpdate = !string.IsNullOrEmpty(CentralApiSettings.GetInstance().UserConfig.LastSiteProfileUploadDate)
                ? DateTime.Parse(CentralApiSettings.GetInstance().UserConfig.LastSiteProfileUploadDate).ToString("o",
                    System.Globalization.CultureInfo.InvariantCulture)
                : DateTime.Now.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
            // PosType CRE here and ServiceStyle Retail below are sent as they stand unless a
            // caller overwrites them.
            PosType = "CRE";
            Company_Info_1 = "";
            Phone_1 = "";
            SiteAddress = new siteAddress();
            Store_ID = "";
            Ccprocessor = new List<ccProcessor>();
            CcTlsVersion = "";
            GcTlsVersion = "";
            SiteLicenseId = "";
            LicensedPosCount = 0;
            WorkStations = new List<workstations>();
            TwentyFourHr = false;
            StartOfDay = "";
            EndOfDay = "";
            ServiceStyle = "Retail";
            PrevDaySales = 0.0M;
            PrevDayTransactionCt = 0;
            ActiveStaffCount = 0;
            HposProducts = new HPOSProducts();
            // An empty array rather than null, so the key is written as [].
            LicensedModules = new string[0];
            LoyaltyInterface = "";
            SupportingDealer = "";
            SalesTotals = new SalesTotals();
        }
    }

    /// <summary>
    /// AddressLine is a list, so several street lines serialize as a JSON array.
    /// </summary>
    [Serializable]
    public class siteAddress
    {
        [Newtonsoft.Json.JsonProperty("addressLine")]
        public List<string> AddressLine { get; set; }
        [Newtonsoft.Json.JsonProperty("siteCity")]
        public string City { get; set; }
        [Newtonsoft.Json.JsonProperty("siteState")]
        public string State { get; set; }
        [Newtonsoft.Json.JsonProperty("siteZipCode")]
        public string ZipCode { get; set; }
        [Newtonsoft.Json.JsonProperty("siteCountry")]
        public string SiteCountry { get; set; }

        public siteAddress()
        {
            AddressLine = new List<string>();
            City = "";
            State = "";
            ZipCode = "";
            // Country is the only address field with a non-empty default.
            SiteCountry = "United States";
        }
    }

    /// <summary>
    /// Entry in SiteProfileInfo.WorkStations. All three members start empty and are written as
    /// strings, LastUpdate included.
    /// </summary>
    [Serializable]
    public class workstations
    {
        [Newtonsoft.Json.JsonProperty("workstationName")]
        public string WorkstationName { get; set; }
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("workstationPOS")]
        public string WorkstationPOS { get; set; }

        public workstations()
        {
            WorkstationName = "";
            LastUpdate = "";
            WorkstationPOS = "";
        }
    }

    /// <summary>
    /// Entry in SiteProfileInfo.Ccprocessor, pairing a name with its ccMID value.
    /// </summary>
    [Serializable]
    public class ccProcessor
    {
        [Newtonsoft.Json.JsonProperty("ccName")]
        public string CcName { get; set; }
        [Newtonsoft.Json.JsonProperty("ccMID")]
        public string CcMid { get; set; }

        public ccProcessor()
        {
            CcName = "";
            CcMid = "";
        }
    }

    /// <summary>
    /// Flag set written under HPOSProducts. Every flag starts false until a caller sets it.
    /// </summary>
    [Serializable]
    public class HPOSProducts
    {
        [Newtonsoft.Json.JsonProperty("loyalty")]
        public bool Loyalty { get; set; }
        [Newtonsoft.Json.JsonProperty("payroll")]
        public bool Payroll { get; set; }
        [Newtonsoft.Json.JsonProperty("analytics")]
        public bool Analytics { get; set; }
        [Newtonsoft.Json.JsonProperty("EMM")]
        public bool Emm { get; set; }
        [Newtonsoft.Json.JsonProperty("guestList")]
        public bool GuestList { get; set; }
        [Newtonsoft.Json.JsonProperty("HMM")]
        public bool Hmm { get; set; }
        [Newtonsoft.Json.JsonProperty("kiosk")]
        public bool Kiosk { get; set; }

        public HPOSProducts()
        {
            Loyalty = false;
            Payroll = false;
            Analytics = false;
            Emm = false;
            GuestList = false;
            Hmm = false;
            Kiosk = false;
        }
    }

    /// <summary>
    /// Tender breakdown whose constructor creates all ten members, so no tender key is written as
    /// null on a fresh instance.
    /// </summary>
    [Serializable]
    public class SalesTotals
    {
        [Newtonsoft.Json.JsonProperty("totals")]
        public Totals Totals { get; set; }

        [Newtonsoft.Json.JsonProperty("cash")]
        public Cash Cash { get; set; }

        [Newtonsoft.Json.JsonProperty("credit")]
        public Credit Credit { get; set; }

        [Newtonsoft.Json.JsonProperty("check")]
        public Check Check { get; set; }

        [Newtonsoft.Json.JsonProperty("debit")]
        public Debit Debit { get; set; }

        [Newtonsoft.Json.JsonProperty("ebt")]
        public Ebt Ebt { get; set; }

        [Newtonsoft.Json.JsonProperty("gift")]
        public Gift Gift { get; set; }      
       
        [Newtonsoft.Json.JsonProperty("other")]
        public Other Other { get; set; }

        [Newtonsoft.Json.JsonProperty("badDebt")]
        public BadDebt BadDebt { get; set; }

       [Newtonsoft.Json.JsonProperty("customTenders")]
        public List<CustomTenders> CustomTenders { get; set; }

        public SalesTotals()
        {
            Totals = new Totals();
            Cash = new Cash();
            Credit = new Credit();
            Check = new Check();
            Ebt = new Ebt();
            Debit = new Debit();
            Other = new Other();
            BadDebt = new BadDebt();
            Gift = new Gift();
            CustomTenders = new List<CustomTenders>();
        }
    }

    /// <summary>
    /// Period breakdown. Cash below repeats these five members with the same keys.
    /// </summary>
    [Serializable]
    public class Totals
    {
        [Newtonsoft.Json.JsonProperty("daily")]
        public Daily Daily { get; set; }

        [Newtonsoft.Json.JsonProperty("weekly")]
        public Weekly Weekly { get; set; }

        [Newtonsoft.Json.JsonProperty("monthly")]
        public Monthly Monthly { get; set; }

        [Newtonsoft.Json.JsonProperty("annually")]
        public Annually Annually { get; set; }

        [Newtonsoft.Json.JsonProperty("nrsTotals")]
        public NrsTotals NrsTotals { get; set; }

        public Totals()
        {
            Daily = new Daily();
            Weekly = new Weekly();
            Monthly = new Monthly();
            Annually = new Annually();
            NrsTotals = new NrsTotals();
        }
    }

    /// <summary>
    /// The constructor mirrors Totals and creates each period object, so none serializes as null.
    /// </summary>
    [Serializable]
    public class Cash
    {
        [Newtonsoft.Json.JsonProperty("daily")]
        public Daily Daily { get; set; }

        [Newtonsoft.Json.JsonProperty("weekly")]
        public Weekly Weekly { get; set; }

        [Newtonsoft.Json.JsonProperty("monthly")]
        public Monthly Monthly { get; set; }

        [Newtonsoft.Json.JsonProperty("annually")]
        public Annually Annually { get; set; }

        [Newtonsoft.Json.JsonProperty("nrsTotals")]
        public NrsTotals NrsTotals { get; set; }

        public Cash()
        {
            Daily = new Daily();
            Weekly = new Weekly();
            Monthly = new Monthly();
            Annually = new Annually();
            NrsTotals = new NrsTotals();
        }
    }
}
