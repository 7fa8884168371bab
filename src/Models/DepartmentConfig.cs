/*
 * Defines settings objects that Newtonsoft.Json reads and writes. Public fields are serialized
 * under their JsonProperty names where given and under their own names otherwise. Each constructor
 * sets defaults: lists start empty, flags start false and numbers start at zero, so a newly built
 * object needs no null checks. Department schedules form a tree of DepartmentConfig,
 * ValidDepartmentDay and ValidDepartmentTime objects. Their Clone methods walk that tree level by
 * level to make a deep copy in which every list is new.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace belmeTix.AppCommon.Models
{
    /// <summary>
    /// Wraps a single list, created empty so callers can add designers without a null check.
    /// DepartmentConfigInfo below does the same for departments.
    /// </summary>
    public class LabelDesigners
    {
        public List<BarcodeLabelDesigner> BarcodeLabelDesigners { get; set; }

        public LabelDesigners()
        {
            BarcodeLabelDesigners = new List<BarcodeLabelDesigner>();
        }
    }

    public class DepartmentConfigInfo
    {
        public List<DepartmentConfig> Departments { get; set; }

        public DepartmentConfigInfo()
        {
            Departments = new List<DepartmentConfig>();
        }
    }

    public class StoreReport
    {
        [JsonProperty("EODReprint")]
        public bool EODReprint;
        /// <summary>
        /// The JSON key FinSumReport differs from the field name. Renaming the field keeps stored
        /// data readable only while this attribute keeps the old key.
        /// </summary>
        [JsonProperty("FinSumReport")]
        public bool FinancialSummaryReport;

        public StoreReport()
        {
            EODReprint = false;
            FinancialSummaryReport = false;
        }
    }

    public class CustomerAgeVerification
    {
        /// <summary>
        /// The JSON keys spell MilitaryID while the fields spell MilitaryId. The attributes keep
        /// the stored keys unchanged.
        /// </summary>
        [JsonProperty("Level1MilitaryIDVerification")]
        public bool Level1MilitaryIdVerification;
        [JsonProperty("Level2MilitaryIDVerification")]
        public bool Level2MilitaryIdVerification;
        [JsonProperty("Level1BirthDateVerification")]
        public bool Level1BirthDateVerification;
        [JsonProperty("Level2BirthDateVerification")]
        public bool Level2BirthDateVerification;
        [JsonProperty("Level1BirthDate")]
        public string Level1BirthDate;
        [JsonProperty("Level2BirthDate")]
        public string Level2BirthDate;

        public CustomerAgeVerification()
        {
            Level1MilitaryIdVerification = false;
            Level2MilitaryIdVerification = false;
            Level1BirthDateVerification = false;
            Level2BirthDateVerification = false;
            // Both birth dates are strings, defaulting to today in the current culture's short
            // date pattern. The stored text format therefore depends on the machine's culture
            // settings.
            Level1BirthDate = DateTime.Now.ToShortDateString();
            Level2BirthDate = DateTime.Now.ToShortDateString();
        }

    }

   
    public class DepartmentConfig : ICloneable
    {
        [JsonProperty("DepartmentId")]
        public string DepartmentId;
        [JsonProperty("ValidDepartmentDays")]
        public List<ValidDepartmentDay> ValidDepartmentDays;
        public DepartmentConfig()
        {
            DepartmentId = string.Empty;
            ValidDepartmentDays = new List<ValidDepartmentDay>();
        }

        /// <summary>
        /// Builds a deep copy: a new ValidDepartmentDays list filled with a clone of each day,
        /// which in turn clones its times. Edits to the copy's days or times leave the source
        /// untouched. A null ValidDepartmentDays on the source makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        public DepartmentConfig DepartmentConfigClone(DepartmentConfig departmentConfig)
        {
            var departmentConfigCopy = new DepartmentConfig
            {
                DepartmentId = departmentConfig.DepartmentId,
                ValidDepartmentDays = new List<ValidDepartmentDay>()
            };
            
            foreach (var departmentDay in departmentConfig.ValidDepartmentDays)
            {
                var validDepartmentDay = departmentDay.Clone();
                departmentConfigCopy.ValidDepartmentDays.Add(validDepartmentDay);
            }
            return departmentConfigCopy;
        }
        /// <summary>
        /// Typed clone. The explicit ICloneable.Clone below returns this same deep copy as object,
        /// so callers through either path get identical results.
        /// </summary>
        public DepartmentConfig Clone()
        {
           return DepartmentConfigClone(this);
        }

        object ICloneable.Clone()
        {
           return Clone();
        }
        
    }

    public class ValidDepartmentDay : ICloneable
    {
        /// <summary>
        /// day carries no JsonProperty attribute, so it is serialized under its lowercase field
        /// name. Renaming it changes the stored key.
        /// </summary>
        public int day;
        public List<ValidDepartmentTime> ValidDepartmentTimes;
        /// <summary>
        /// Relies on the parameterless constructor having created ValidDepartmentTimes before the
        /// initializer sets day. Without that list the Add calls below would throw.
        /// </summary>
        public ValidDepartmentDay ValidCloneDepartmentDay(ValidDepartmentDay validDepartmentDay)
        {
            var validDepartmentDayCopy = new ValidDepartmentDay
            {
                day = validDepartmentDay.day
            };
            
            foreach (var departmentTime in validDepartmentDay.ValidDepartmentTimes)
            {
                var validDepartmentTime = departmentTime.Clone();
                validDepartmentDayCopy.ValidDepartmentTimes.Add(validDepartmentTime);
            }
            
            return validDepartmentDayCopy;
        }
        public ValidDepartmentDay()
        {
            day = 0;
            ValidDepartmentTimes = new List<ValidDepartmentTime>();
        }

        public ValidDepartmentDay Clone()
        {
            return ValidCloneDepartmentDay(this);
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    public class ValidDepartmentTime : ICloneable
    {
        public DateTime StarDateTime;
        public DateTime EndDateTime;
        public ValidDepartmentTime Clone()
        {
            return ValidDepartmentTimeClone(this);
        }

        /// <summary>
        /// DateTime is a struct, so assigning the two fields copies their values. The clone shares
        /// no state with its source.
        /// </summary>
        public ValidDepartmentTime ValidDepartmentTimeClone(ValidDepartmentTime validDepartmentTime)
        {
            return new ValidDepartmentTime()
            {
                StarDateTime = validDepartmentTime.StarDateTime,
                EndDateTime = validDepartmentTime.EndDateTime
            };
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }


    public class LottoInfo
    {
        [JsonProperty("LimitForUpperWinningPayout")]
        public decimal LimitForUpperWinningPayout;
        [JsonProperty("LimitForDailyWinningPayout")]
        public decimal LimitForDailyWinningPayout;
        [JsonProperty("CommissionPercentageOnSales")]
        public decimal CommissionPercentageOnSales;
        [JsonProperty("CommissionPercentageOnPayout")]
        public decimal CommissionPercentageOnPayout;

        /// <summary>
        /// All payout limits and commission percentages start at zero until loaded from JSON.
        /// </summary>
        public LottoInfo()
        {
            LimitForUpperWinningPayout = 0.0M;
            LimitForDailyWinningPayout = 0.0M;
            CommissionPercentageOnSales = 0.0M;
            CommissionPercentageOnPayout = 0.0M;
        }
    }

    public class InventorySetting
    {
        public bool IsTagEnabled;
        public List<TagItem> TagItems;

        /// <summary>
        /// Tagging starts disabled with an empty tag list.
        /// </summary>
        public InventorySetting()
        {
            IsTagEnabled = false;
            TagItems = new List<TagItem>();
        }


    }

    public class InvoiceSetting
    {
        public bool ShowScannedAltSKU; 


        public InvoiceSetting()
        {
            ShowScannedAltSKU = false;
            
        }


    }

    public class TagItem
    {
        public int Position;
        public string Item;
    }

    public class DownloadLink
    {
        public decimal version;
        public string filename;
        public string url;
        public bool download;
        public DateTime chkTime;
        public DateTime downloadTime;

        /// <summary>
        /// Defaults are version zero, empty file name and url, download off, and DateTime.MinValue
        /// for both the check time and the download time.
        /// </summary>
        public DownloadLink() {
            version = 0;
            filename = string.Empty;
            url = string.Empty;
            download = false;
            chkTime = DateTime.MinValue;
            downloadTime = DateTime.MinValue;
        }
        

    }
}
