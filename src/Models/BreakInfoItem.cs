/*
 * Holds one break period: its start and end times, a description and whether it is paid.
 */
using System;

namespace belmeTix.AppCommon.Models
{
    public class BreakInfoItem
    {
        public DateTime BreakStartDateTime { get; set; }

        public DateTime BreakEndDateTime { get; set; }

        public string Description { get; set; }

        public bool IsPaid { get; set; }
    }
}
