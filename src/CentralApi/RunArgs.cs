/*
 * Carries the inputs for one Central Api run: store, station, start date, POS type, licence and
 * activation keys, version, and the message source and RabbitMQ message behind it.
 */
using belmeTix.AppCommon.Util;
using System;

namespace belmeTix.AppCommon.CentralApi
{
    public enum IntegratorType
    {
        None=0,
        Pointy=1,
        Mobile=2

    }

    [Serializable]
    public class RunArgs
    {
        public string StoreId { get; set; }

        public string StationId { get; set; }

        public DateTime StartDate { get; set; }


        public string PosType { get; set; }

        public string CreLicenceKey { get; set; }

        public MessageSource MessageSource { get; set; }

        public RabbitMqMessage RabbitMqMessage { get; set; }

        public string CreActivationKey { get; set; }

        public string CreVersion { get; set; }

        /// <summary>
        /// Print the object to a string 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {

            // Only StartDate and StoreId appear, so the licence and activation keys stay out of
            // the resulting text.
            return string.Format("Central Api Run Arguments: StartDate: {0},   StoreId: {1}"
                , StartDate
                , StoreId);
        }
        /// <summary>
        /// Only RabbitMqMessage is created; MessageSource stays at the enum's zero value, TimeClock
        /// rather than None, and StartDate at DateTime.MinValue.
        /// </summary>
        public RunArgs()
        {
            RabbitMqMessage = new RabbitMqMessage();
        }
    }

}
