/*
 * Names the tender categories; CustomTenders keeps its category as a plain string instead.
 */
using System;

namespace belmeTix.AppCommon.CentralApi
{
    [Serializable]
    public enum Category
    {
        Cash,
        Credit,
        Check,
        Debit,
        Ebt,
        Gift,
        Other,
        BadDebt
    }
}
