/*
 * Describes the shared fields of a Heartland Payroll response: record count, timestamp, HTTP
 * status, message and a read-only Success flag.
 */
using System;
using System.Net;

namespace belmeTix.AppCommon.HeartlandPayroll
{
    public interface IResponseObject
    {
        int TotalRecords { get; set; }

        DateTime Timestamp { get; set; }

        HttpStatusCode StatusCode { get; set; }

        string ResponseMessage { get; set; }

        bool Success { get; }
    }

}
