using System.Linq;

namespace belmeTix.AppCommon.Util
{
    /// <summary>
    /// Used to determin what the queue should do when processing the message.
    /// It tells us what part of the system the rabbitmq queue should forward the message to.
    /// </summary>
    public enum MessageSource
    {
        /// <summary>
        /// Default setting, other values must be set to take any action.
        /// </summary>
        None = -1,
        /// <summary>
        /// Timeclock 
        /// </summary>
        TimeClock = 0,

        /// <summary>
        /// Refresh token service
        /// </summary>
        CentralApiRefreshToken = 1,

        /// <summary>
        /// RabbitMq Site Profile message
        /// </summary>
        RabbitMqSiteProfile = 2,

        /// <summary>
        /// A CentralApi Inventory message.
        /// </summary>
        CentralApiInventory = 3,

        /// <summary>
        /// A CentralApi invoice item message.
        /// </summary>
        CentralApiInvoiceItem = 4,

        /// <summary>
        /// A message regarding token refresh
        /// </summary>
        RabbitMqRefreshToken = 5,

        /// <summary>
        /// A CentralApi TimeCard message.
        /// </summary>
        CentralApiTimeclock = 6,

        /// <summary>
        /// A CentralApi Employee message.
        /// </summary>
        CentralApiEmployee = 7,

        /// <summary>
        /// A CentralApi Mobile Inventory message.
        /// </summary>
        CentralApiMobileInventory = 8,

        /// <summary>
        /// A CentralApi Mobile Data message.
        /// </summary>
        CentralApiMobileProcessData = 9,

        /// <summary>
        /// A CentralApi Mobile Employee message.
        /// </summary>
        CentralApiMobileEmployee = 10,

        /// <summary>
        /// A CentralApi Unassign Mobile Employee message.
        /// </summary>
        CentralApiUnassignMobileEmployee = 11,

        /// <summary>
        /// A CentralApi Assign Mobile Employee message.
        /// </summary>
        CentralApiAssignMobileEmployee = 12,

        /// <summary>
        /// An Iye status message
        /// </summary>
        CentralApiStatus = 13,

        /// <summary>
        /// An Iye verify message
        /// </summary>
        CentralApiVerify=14,

        /// <summary>
        /// Iye Campaign download link
        /// </summary>
        CentralApiDownloadLink = 15,

		/// <summary>
		/// Inventory Bulk delete from Central Api Mobile
		/// </summary>
		BulkDelete=16,
	}
}
