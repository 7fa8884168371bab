/*
 * Checks the in-memory behaviour of model classes without a database. It covers barcode label
 * designs (printer label lists, default fields, the two summary lines, Clone and Equals), the deep
 * copy of department schedules, and the text normalization that GetDefaultValues applies to
 * purchase order lines and reason codes. Each test builds its objects directly and compares whole
 * sequences, so both the order and the content of lists matter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using belmeTix.AppCommon.CentralApi;
using belmeTix.AppCommon.Models;
using Xunit;

namespace belmeTix.AppCommon.Tests
{
    public class ModelTests
    {
        [Fact]
        public void NewDesignHasItsPrintersLabelsAndTheDefaultFields()
        {
            var zebra = new BarcodeLabelDesigner(PrinterType.ZebraZD410);
            var dymo = new BarcodeLabelDesigner(PrinterType.Dym0450);

            Assert.Equal(new List<BarcodeLabel> { BarcodeLabel.Zebra10015341, BarcodeLabel.Zebra10010053, BarcodeLabel.Zebra10010064, BarcodeLabel.Zebra03021520 }, zebra.BarcodeLabels);
            Assert.Equal(new List<BarcodeLabel> { BarcodeLabel.Dymo30333, BarcodeLabel.Dymo30336, BarcodeLabel.Dymo30256, BarcodeLabel.Dymo30299, BarcodeLabel.Dymo30334 }, dymo.BarcodeLabels);
            Assert.Empty(new BarcodeLabelDesigner(PrinterType.None).BarcodeLabels);
            Assert.Equal(Enumerable.Range(0, 12), zebra.ItemDescriptions.Select(d => d.Position));
            Assert.Equal("Item Num", zebra.GetLine1());
            Assert.Equal("Price", zebra.GetLine2());
        }

        [Fact]
        public void CloneOfAnOlderDesignCopiesItsFieldsAndAppendsTheNewOnesToTheCopy()
        {
            var older = new BarcodeLabelDesigner(PrinterType.Dym0450) { DesignName = "Shelf" };
            // Removing two fields gives a design that lacks them, with ten fields left.
            older.ItemDescriptions.RemoveAll(d => d.Name == "Vendor Name" || d.Name == "Unit Size And Unit Type");
            var oldFields = older.ItemDescriptions.Select(d => d.Name).ToList();

            var copy = older.Clone();

            Assert.Equal(oldFields, older.ItemDescriptions.Select(d => d.Name));
            // Clone leaves the source list untouched and appends the missing fields to the copy
            // only.
            Assert.Equal(oldFields.Concat(new[] { "Vendor Name", "Unit Size And Unit Type" }), copy.ItemDescriptions.Select(d => d.Name));
            // None of the copy's fields is found in the source's list.
            Assert.DoesNotContain(copy.ItemDescriptions, d => older.ItemDescriptions.Contains(d));
            // The appended fields take positions 12 and 13, continuing after the full set of
            // twelve, not after the ten that remained.
            Assert.Equal(new[] { 12, 13 }, copy.ItemDescriptions.Skip(oldFields.Count).Select(d => d.Position));
            // BarcodeLabels is the same list object in both, so a change made through one design
            // shows in the other.
            Assert.Same(older.BarcodeLabels, copy.BarcodeLabels);
        }

        [Fact]
        public void EqualsComparesTheDesignAndItsFields()
        {
            var design = new BarcodeLabelDesigner(PrinterType.ZebraZD410);
            var copy = design.Clone();

            Assert.True(design.Equals(copy));
            Assert.True(design.Equals("not a design"));
            copy.ItemDescriptions[3].Status = true;
            Assert.False(design.Equals(copy));
            Assert.Equal("Price/Company Name", copy.GetLine2());
            var longer = design.Clone();
            longer.ItemDescriptions.Add(new ItemDescription { Name = "Extra", Position = 12 });
            // A design with an extra field differs from its source whichever side Equals is called
            // on.
            Assert.False(design.Equals(longer));
            Assert.False(longer.Equals(design));
            design.DesignName = "Renamed";
            Assert.False(design.Equals("not a design"));
        }

        [Fact]
        public void LinesOfADesignWithoutFieldsAreEmpty()
        {
            // An empty field list gives empty lines; so does GetLine2 on a design built by the
            // parameterless constructor.
            var design = new BarcodeLabelDesigner { ItemDescriptions = new List<ItemDescription>() };

            Assert.Equal("", design.GetLine1());
            Assert.Equal("", design.GetLine2());
            Assert.Equal("", new BarcodeLabelDesigner().GetLine2());
        }

        [Fact]
        public void DepartmentCloneIsDeep()
        {
            var start = new DateTime(2026, 1, 5, 9, 0, 0);
            var source = new DepartmentConfig { DepartmentId = "D1" };
            source.ValidDepartmentDays.Add(new ValidDepartmentDay { day = 1 });
            source.ValidDepartmentDays[0].ValidDepartmentTimes.Add(new ValidDepartmentTime { StarDateTime = start, EndDateTime = start.AddHours(8) });

            // Clone copies days and their time ranges as new objects: changing the copy's day,
            // start time and day list leaves the source's single day, its value 1 and its start
            // unchanged, while the end time is carried over.
            var copy = source.Clone();
            copy.ValidDepartmentDays[0].day = 2;
            copy.ValidDepartmentDays[0].ValidDepartmentTimes[0].StarDateTime = start.AddHours(1);
            copy.ValidDepartmentDays.Add(new ValidDepartmentDay());

            Assert.Equal("D1", copy.DepartmentId);
            Assert.Single(source.ValidDepartmentDays);
            Assert.Equal(1, source.ValidDepartmentDays[0].day);
            Assert.Equal(start, source.ValidDepartmentDays[0].ValidDepartmentTimes[0].StarDateTime);
            Assert.Equal(start.AddHours(8), copy.ValidDepartmentDays[0].ValidDepartmentTimes[0].EndDateTime);
        }

        [Fact]
        public void DefaultValuesNormalizeUnparsableEmptyAndGoodText()
        {
            // Invariant culture fixes the decimal separator as a dot, so "2.50" parses as two and
            // a half.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var line = new purchaseOrderItem
            {
                ItemNum = "A1", LineNum = "3.5", Quan_Ordered = "2.50", CostPer = "1.10", Quan_Received = "12a",
                CasePack = "", Current_Batch_Quan = null, Quan_Damaged = "-1", NumberPerCase = "6",
                IsChanged = "TRUE", Quan_OutofDate = "x"
            };
            line.GetDefaultValues();

            // Traced: "3.5", "12a", "", null and "x" all become "0"; "2.50" becomes "2.5" while
            // CostPer "1.10" keeps its text; "-1" and "6" stay; "TRUE" becomes "True".
            Assert.Equal(new[] { "A1", "0", "2.5", "1.10", "0", "0", "0", "-1", "6", "True", "0" },
                new[] { line.ItemNum, line.LineNum, line.Quan_Ordered, line.CostPer, line.Quan_Received, line.CasePack,
                        line.Current_Batch_Quan, line.Quan_Damaged, line.NumberPerCase, line.IsChanged, line.Quan_OutofDate });
            // Only text that parses as a boolean keeps its value; "1" turns into "False".
            line.IsChanged = "1";
            line.GetDefaultValues();
            Assert.Equal("False", line.IsChanged);

            var reasons = new[] { "7", "", "seven" }.Select(t => new MobileSetUp_Resaon_Code { Reason_Type = t }).ToList();
            reasons.ForEach(r => r.GetDefaultValues());
            // Reason_Type keeps "7" and replaces both empty and non-numeric text with "0".
            Assert.Equal(new[] { "7", "0", "0" }, reasons.Select(r => r.Reason_Type));
        }
    }
}
