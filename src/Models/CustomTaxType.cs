/*
 * Each tax kind is a separate bit, so values can be ORed together; None is zero.
 */
namespace belmeTix.AppCommon.Models
{
    public enum CustomTaxType : uint
    {
        None = 0x0,
        FloridaTax = 0x1,
        DoughnutTax = 0x2,
        LiterTax = 0x4,
        FixedTax = 0x8,
    }
}
