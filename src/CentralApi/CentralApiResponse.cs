/*
 * Declares record shapes that move between the central service's JSON and a local dataset.
 * JsonProperty fixes each wire key, while the Column attribute at the end tags members with a
 * dataset type name and a maximum size, using -1 where no size applies. Most values are held as
 * strings whatever their Column type. The two GetDefaultValues methods rewrite such strings so
 * each holds a parseable number or boolean, falling back to zero or false. The employee response
 * types share lastUpdate and message keys and differ in carrying _id or _kd plus integrators.
 */
using System.Collections.Generic;

namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// GetDefaultValues leaves ItemNum, Itemname, Vendor_Part_Number and destStore_ID untouched as
    /// free text.
    /// </summary>
    public class purchaseOrderItem
    {
        [Column(Type = "nvarchar", Size = 20)]
        [Newtonsoft.Json.JsonProperty("itemNumber")]
        public string ItemNum { get; set; }
        [Column(Type = "string", Size = 25)]
        [Newtonsoft.Json.JsonProperty("itemName")]
        public string Itemname { get; set; }
        /// <summary>
        /// Tagged int for the dataset but stored as a string, so it holds whatever the JSON
        /// supplied until GetDefaultValues runs.
        /// </summary>
        [Column(Type = "int", Size = -1)]
        [Newtonsoft.Json.JsonProperty("lineNumber")]
        public string LineNum { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("quantityOrdered")]
        public string Quan_Ordered { get; set; }
        [Column(Type = "decimal", Size = -1)]
        [Newtonsoft.Json.JsonProperty("costPer")]
        public string CostPer { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("quantityReceived")]
        public string Quan_Received { get; set; }
        [Column(Type = "nvarchar", Size = 20)]
        [Newtonsoft.Json.JsonProperty("vendorPartNumber")]
        public string Vendor_Part_Number { get; set; }
        [Column(Type = "nvarchar", Size = 10)]
        [Newtonsoft.Json.JsonProperty("destStoreID")]
        public string destStore_ID { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("currentBatchQuantity")]
        public string Current_Batch_Quan { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("quantityDamaged")]
        public string Quan_Damaged { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("quantityOutOfDate")]
        public string Quan_OutofDate { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("casePack")]
        public string CasePack { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("numberPerCase")]
        public string NumberPerCase { get; set; }
        [Column(Type = "bool", Size = -1)]
        [Newtonsoft.Json.JsonProperty("isChanged")]
        public string IsChanged { get; set; }
        /// <summary>
        /// Run this after deserializing and before the values reach typed columns. Each numeric or
        /// boolean string is parsed and written back, and anything that fails to parse, null or
        /// empty included, becomes 0 or False. The output uses the current culture, so 3.50 becomes
        /// 3.5 where the dot is the decimal separator.
        /// </summary>
        public void GetDefaultValues()
        {
            bool _isChanged;
            int _num;
            // LineNum 12 stays 12, while 12.0 or abc fails integer parsing and becomes 0.
            if (!int.TryParse(this.LineNum, out _num)) { _num = 0; }
            this.LineNum = _num.ToString();
            double _doublenum;
            // _doublenum is reused across the double fields. TryParse assigns it on every call, so
            // no value carries over from one field to the next.
            if (!double.TryParse(this.Quan_Ordered, out _doublenum)) { _doublenum = 0; }
            this.Quan_Ordered = _doublenum.ToString();
            decimal _decimalnum;
            // Decimal keeps its scale, so a CostPer of 1.50 stays 1.50, whereas the double fields
            // drop trailing zeros.
            if (!decimal.TryParse(this.CostPer, out _decimalnum)) { _decimalnum = 0; }
            this.CostPer = _decimalnum.ToString();
            if (!double.TryParse(this.Quan_Received, out _doublenum)) { _doublenum = 0; }
            this.Quan_Received = _doublenum.ToString();

            if (!double.TryParse(this.CasePack, out _doublenum)) { _doublenum = 0; }
            this.CasePack = _doublenum.ToString();
            if (!double.TryParse(this.Current_Batch_Quan, out _doublenum)) { _doublenum = 0; }
            this.Current_Batch_Quan = _doublenum.ToString();
            if (!double.TryParse(this.Quan_Damaged, out _doublenum)) { _doublenum = 0; }
            this.Quan_Damaged = _doublenum.ToString();
            if (!double.TryParse(this.NumberPerCase, out _doublenum)) { _doublenum = 0; }
            this.NumberPerCase = _doublenum.ToString();
            // bool.TryParse ignores case, so true or TRUE becomes True, while 1 or yes becomes
            // False.
            if (!bool.TryParse(this.IsChanged, out _isChanged)) { _isChanged = false; }
            this.IsChanged = _isChanged.ToString();
            if (!double.TryParse(this.Quan_OutofDate, out _doublenum)) { _doublenum = 0; }
            this.Quan_OutofDate = _doublenum.ToString();
        }
    }
    /// <summary>
    /// pickListItems has no JsonProperty, so it is read and written under its own name.
    /// </summary>
    public class Item_Picklist
    {
        [Column(Type = "nvarchar", Size = 12)]
        [Newtonsoft.Json.JsonProperty("Reference")]
        public string Reference { get; set; }
        [Column(Type = "datetime", Size = -1)]
        [Newtonsoft.Json.JsonProperty("createDateTime")]
        public string createDateTime { get; set; }
        public List<Picklist_Item> pickListItems { get; set; }
    }
    public class Picklist_Item
    {
        [Column(Type = "nvarchar", Size = 20)]
        [Newtonsoft.Json.JsonProperty("itemNumber")]
        public string itemNumber { get; set; }
        [Column(Type = "double", Size = -1)]
        [Newtonsoft.Json.JsonProperty("quantity")]
        public string quantity { get; set; }
    }
    /// <summary>
    /// Carries PasswordHash and SaltKey under the keys Password_Hash and Salt_key, each tagged for
    /// up to 500 characters.
    /// </summary>
    public class SetUp
    {
        [Column(Type = "nvarchar", Size = 500)]
        [Newtonsoft.Json.JsonProperty("Password_Hash")]
        public string PasswordHash { get; set; }
        [Column(Type = "nvarchar", Size = 500)]
        [Newtonsoft.Json.JsonProperty("Salt_key")]
        public string SaltKey { get; set; }
    }
    /// <summary>
    /// AssignEmployeeResponse below has the identical four members and keys.
    /// </summary>
    public class NewEmployeeResponse
    {
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("_kd")]
        public Kd Kd { get; set; }
        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
        /// <summary>
        /// The integrators key fills MobileIntegerators, whose only member holds the
        /// mobileInventory object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("integrators")]
        public MobileIntegrator MobileIntegerators { get; set; }
    }
    public class AssignEmployeeResponse
    {
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("_kd")]
        public Kd Kd { get; set; }
        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
        [Newtonsoft.Json.JsonProperty("integrators")]
        public MobileIntegrator MobileIntegerators { get; set; }
    }
    public class MobileIntegrator
    {
        [Newtonsoft.Json.JsonProperty("mobileInventory")]
        public MobileAppInventory MobileInventory { get; set; }
    }
    /// <summary>
    /// DeleteEmployeeResponse below shares this shape: _id, lastUpdate and message.
    /// </summary>
    public class UpdateEmployeeResponse
    {
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("_id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
    }
    public class DeleteEmployeeResponse
    {
        [Newtonsoft.Json.JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [Newtonsoft.Json.JsonProperty("_id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
    }
    public class MobileSetUp_Resaon_Code
    {
        [Column(Type = "nvarchar", Size = 30)]
        [Newtonsoft.Json.JsonProperty("reasonCode")]
        public string Reason_Code { get; set; }
        [Column(Type = "int", Size = -1)]
        [Newtonsoft.Json.JsonProperty("reasonType")]
        public string Reason_Type { get; set; }
        /// <summary>
        /// Same normalization as in purchaseOrderItem: a Reason_Type that is not an integer, such
        /// as null or 2.5, becomes 0.
        /// </summary>
        public void GetDefaultValues()
        {
            int _num;
            if (!int.TryParse(this.Reason_Type, out _num)) { _num = 0; }
            this.Reason_Type = _num.ToString();
        }
    }
    public class MobileUser_Defined
    {
        [Column(Type = "nvarchar", Size = 6)]
        [Newtonsoft.Json.JsonProperty("UD_ID")]
        public string UD_ID { get; set; }
        [Column(Type = "nvarchar", Size = 100)]
        [Newtonsoft.Json.JsonProperty("Description")]
        public string Description { get; set; }
        [Column(Type = "nvarchar", Size = 100)]
        [Newtonsoft.Json.JsonProperty("Type")]
        public string Type { get; set; }
        [Column(Type = "nvarchar", Size = 100)]
        [Newtonsoft.Json.JsonProperty("Type2")]
        public string Type2 { get; set; }
        [Column(Type = "nvarchar", Size = 100)]
        [Newtonsoft.Json.JsonProperty("Type3")]
        public string Type3 { get; set; }
    }
    /// <summary>
    /// These members carry no Column tags and use real double and bool types, so Newtonsoft.Json
    /// converts the values while reading.
    /// </summary>
    public class Mobile_Donations
    {
        [Newtonsoft.Json.JsonProperty("ItemNum")]
        public string ItemNum { get; set; }
        /// <summary>
        /// The JSON key Quantity fills the property spelled Qunatity.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Quantity")]
        public double Qunatity { get; set; }
        [Newtonsoft.Json.JsonProperty("RefNumber")]
        public string RefNumber { get; set; }
        [Newtonsoft.Json.JsonProperty("RowID")]
        public string RowId { get; set; }
        [Newtonsoft.Json.JsonProperty("IsChanged")]
        public bool IsChanged { get; set; }
        [Newtonsoft.Json.JsonProperty("IsNew")]
        public bool IsNew { get; set; }
    }
    /// <summary>
    /// Tags a member with a dataset type name and size, set through named arguments. With no
    /// AttributeUsage it can go on any target, at most once per target, and is inherited.
    /// </summary>
    public class Column : System.Attribute
    {
        /// <summary>
        /// Requried for dataset as data type 
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Max Varchr avilable field size
        /// </summary>
        public int Size { get; set; }
    }
}
