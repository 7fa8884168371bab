/*
 * Models a barcode label layout: a printer type, the label stocks that printer offers, the chosen
 * label, and an ordered list of item fields, each with an on/off flag. The printer-type
 * constructor fills defaults through GetDefaultItemDescriptions and GetLabels, while the
 * parameterless one leaves properties unset for the deserializer and the clone initializer. Clone
 * copies each item field into a new list, shares BarcodeLabels with the source, and then appends
 * any of two later-added fields the design lacks. GetLine1 and GetLine2 turn the enabled fields
 * into two text lines.
 */
using Newtonsoft.Json;
using PCA_DataMod;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace belmeTix.AppCommon.Models
{
    public class BarcodeLabelDesigner : ICloneable
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        [JsonProperty("DesignName")]
        public string DesignName { get;set; }

        [JsonProperty("PrinterType")]
        public PrinterType PrinterType { get; set; }

        [JsonProperty("CurrentBarcodeLabel")]
        public BarcodeLabel CurrentBarcodeLabel { get; set; }

        [JsonProperty("ItemDescriptions")]
        public List<ItemDescription> ItemDescriptions { get; set; }

        [JsonProperty("BarcodeLabels")]
        public List<BarcodeLabel> BarcodeLabels { get; set; }

        [JsonProperty("PrintBarCode")]
        public bool PrintBarcode { get; set; }

        [JsonProperty("PrintDimension")]
        public bool PrintDimension { get; set; }

        /// <summary>
        /// Leaves ItemDescriptions and BarcodeLabels null and Id empty, and Clone and Equals read
        /// ItemDescriptions without a null check.
        /// </summary>
        public BarcodeLabelDesigner()
        {

        }

        public BarcodeLabelDesigner(PrinterType printerType)
        {
            this.Id = Guid.NewGuid();
            this.DesignName = "";
            this.PrintBarcode = true;
            this.PrintDimension = false;
            // PrinterType must be set before GetLabels runs, because GetLabels picks its label
            // list from it.
            this.PrinterType = printerType;
            this.CurrentBarcodeLabel = BarcodeLabel.None;
            this.GetDefaultItemDescriptions();
            this.GetLabels();
        }

        public override string ToString()
        {
            return this.DesignName;
        }

        public BarcodeLabelDesigner BarcodeLabelCloneDesigner(BarcodeLabelDesigner barcodeDesigner)
        {
            // BarcodeLabels is copied by reference, so adding or removing labels on the copy
            // changes the source's list too, while ItemDescriptions gets a new list of cloned
            // items.
            var designer = new BarcodeLabelDesigner()
            {
                CurrentBarcodeLabel = barcodeDesigner.CurrentBarcodeLabel,
                DesignName = barcodeDesigner.DesignName,
                PrintBarcode = barcodeDesigner.PrintBarcode,
                PrintDimension = barcodeDesigner.PrintDimension,
                Id = barcodeDesigner.Id,
                PrinterType = barcodeDesigner.PrinterType,
                BarcodeLabels = barcodeDesigner.BarcodeLabels,
                ItemDescriptions = new List<ItemDescription>()
            };
            foreach (var item in barcodeDesigner.ItemDescriptions)
            {
                designer.ItemDescriptions.Add(item.Clone());
            }

            // The copy gets the fields that older designs lack; the source is left as it is. This
            // needs at least one existing item, because Max throws on an empty list.
            AddNewlyAddedItemDescriptions(designer);

            return designer;
        }

        /// <summary>
        /// Matches fields by exact Name and appends each missing one disabled, one past the highest
        /// Position present. For a design with positions 0 to 6 and neither field, Vendor Name gets
        /// 7; the second Max then sees it, so Unit Size And Unit Type gets 8, the same positions
        /// the defaults use.
        /// </summary>
        private void AddNewlyAddedItemDescriptions(BarcodeLabelDesigner barcodeLabelDesigner)
        {
            if (barcodeLabelDesigner.ItemDescriptions.Find(x => x.Name == "Vendor Name") == null)
            {
                var itemDescription = new ItemDescription()
                {
                    Name = "Vendor Name",
                    Status = false,
                    Position = barcodeLabelDesigner.ItemDescriptions.Max(x => x.Position) + 1
                };
                barcodeLabelDesigner.ItemDescriptions.Add(itemDescription);
            }

            if (barcodeLabelDesigner.ItemDescriptions.Find(x => x.Name == "Unit Size And Unit Type") == null)
            {
                var itemDescription = new ItemDescription()
                {
                    Name = "Unit Size And Unit Type",
                    Status = false,
                    Position = barcodeLabelDesigner.ItemDescriptions.Max(x => x.Position) + 1
                };
                barcodeLabelDesigner.ItemDescriptions.Add(itemDescription);
            }
        }

        /// <summary>
        /// Replaces the list on each call, and a printer type with no case leaves it empty.
        /// CurrentBarcodeLabel is not touched, so after PrinterType changes it can name a label
        /// outside the new list.
        /// </summary>
        public void GetLabels()
        {
            this.BarcodeLabels = new List<BarcodeLabel>();
            switch (this.PrinterType)
            {
                case PrinterType.ZebraZD410:
                    this.BarcodeLabels.Add(BarcodeLabel.Zebra10015341);
                    this.BarcodeLabels.Add(BarcodeLabel.Zebra10010053);
                    this.BarcodeLabels.Add(BarcodeLabel.Zebra10010064);
                    this.BarcodeLabels.Add(BarcodeLabel.Zebra03021520);

                    break;

                case PrinterType.Dym0450:
                    this.BarcodeLabels.Add(BarcodeLabel.Dymo30333);
                    this.BarcodeLabels.Add(BarcodeLabel.Dymo30336);
                    this.BarcodeLabels.Add(BarcodeLabel.Dymo30256);
                    this.BarcodeLabels.Add(BarcodeLabel.Dymo30299);
                    this.BarcodeLabels.Add(BarcodeLabel.Dymo30334);
                    break;
                default: break;
            }
        }

        public BarcodeLabelDesigner Clone()
        {
            // Passes itself as the source, so the result follows BarcodeLabelCloneDesigner's copy
            // rules, including the shared BarcodeLabels list.
            return BarcodeLabelCloneDesigner(this);
        }

        // To allow interoperability with System.ICloneable.
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public override bool Equals(object obj)
        {
            // A null or non-designer argument is compared with a fresh default designer carrying
            // this Id, so a design still at its defaults equals null. For example, new
            // BarcodeLabelDesigner(type).Equals(null) is true, but setting DesignName to "Shelf"
            // makes it false. PrinterType and BarcodeLabels are not compared.
            var other = obj as BarcodeLabelDesigner;
            if (other == null)
            {
                other = new BarcodeLabelDesigner(this.PrinterType) { Id = this.Id };            
            }

            if (this.DesignName != other.DesignName ||
                this.Id != other.Id ||
                this.CurrentBarcodeLabel != other.CurrentBarcodeLabel ||
                this.PrintBarcode != other.PrintBarcode ||
                this.PrintDimension != other.PrintDimension ||
                this.CompareItemDescriptions(other.ItemDescriptions) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares by index; lists of different lengths are not equal.
        /// </summary>
        public bool CompareItemDescriptions(List<ItemDescription> itemDescriptions)
        {
            // The count check runs first and && stops on a mismatch, which keeps
            // itemDescriptions[i] in range; the Where overload supplies each index. Status,
            // Position, Name and Value must all match, and a null argument throws.
            return this.ItemDescriptions.Count == itemDescriptions.Count &&
                   this.ItemDescriptions.Where((t, i) => itemDescriptions[i].Status != t.Status || 
                                                         itemDescriptions[i].Position != t.Position ||
                                                         itemDescriptions[i].Name != t.Name ||
                                                         itemDescriptions[i].Value != t.Value).Any() == false;
        }

        /// <summary>
        /// Returns the first enabled field's name, and an empty string when no field is enabled or
        /// the list is null.
        /// </summary>
        public string GetLine1()
        {
            try
            {
                // Uses list order, not the Position values, to decide which enabled field comes
                // first.
                return this.ItemDescriptions.Find(x => x.Status).Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public string GetLine2()
        {
            try
            {
                // Takes the enabled names in list order and skips the one GetLine1 shows. With the
                // defaults, Item Num and Price are enabled, so this returns "Price"; with A, B and
                // C enabled it returns "B/C", and with one or none it returns an empty string.
                return string.Join("/", this.ItemDescriptions.FindAll(x=>x.Status)
                                                            .Select(x=>x.Name.ToString())
                                                            .Skip(1));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public void GetDefaultItemDescriptions()
        {
            // Twelve fields whose Position equals their list index, with only Item Num and Price
            // enabled; this replaces any existing list rather than merging into it.
            this.ItemDescriptions = new List<ItemDescription>()
            {
                new ItemDescription(){ Name = "Item Num", Position = 0, Status = true },
                new ItemDescription(){ Name = "Description", Position = 1, Status = false },
                new ItemDescription(){ Name = "Price", Position = 2, Status = true },
                new ItemDescription(){ Name = "Company Name", Position = 3, Status = false },
                new ItemDescription(){ Name = "Retail Price", Position = 4, Status = false },
                new ItemDescription(){ Name = "Foodstamp Eligible", Position = 5, Status = false },
                new ItemDescription(){ Name = "Location", Position = 6, Status = false },
                new ItemDescription(){ Name = "Vendor Name", Position = 7, Status = false },
                new ItemDescription(){ Name = "Unit Size And Unit Type", Position = 8, Status = false },
                new ItemDescription(){ Name = "Custom Description 1", Position = 9, Status = false },
                new ItemDescription(){ Name = "Custom Description 2", Position = 10, Status = false },
                new ItemDescription(){ Name = "Custom Description 3", Position = 11, Status = false },
            };
        }
    }

    public class ItemDescription : ICloneable
    {
        [JsonProperty("Name")]
        public string Name;

        [JsonProperty("Position")]
        public int Position;

        [JsonProperty("Status")]
        public bool Status;

        [JsonProperty("Value")]
        public string Value;

        public ItemDescription()
        {
            this.Name = string.Empty;
            // Starts at -1, below the 0-based positions the designer assigns.
            this.Position = -1;
            this.Status = false;
            this.Value = string.Empty;
        }

        public ItemDescription(ItemDescription itemDescription)
        {
            // The fields are strings, an int and a bool, so the copy shares nothing mutable with
            // the source; a null argument throws.
            this.Name = itemDescription.Name;
            this.Position = itemDescription.Position;
            this.Status = itemDescription.Status;
            this.Value = itemDescription.Value;
        }

        public ItemDescription Clone()
        {
            return new ItemDescription(this);
        }

        // To allow interoperability with System.ICloneable.
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }

    public class EmployeeGroupInfo
    {
        public decimal ActiveEmployees { get; set; }

        public EmployeeGroupInfo(DataRow row)
        {
            // The long read here is widened to decimal on assignment.
            ActiveEmployees = PCA_DB.getLong(row, "ActiveEmployees");

        }
    }
}
