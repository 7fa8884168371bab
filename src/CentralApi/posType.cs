/*
 * Defines posType, an enum of six named constants.
 */
namespace belmeTix.AppCommon.CentralApi
{
    public enum posType
    {
        /// <summary>
        /// Being first, this member has value zero, the enum's default.
        /// </summary>
        Dinerware,
        DigitalDining,
        LiquorPos,
        HeartlandPos,
        Cre,
        Rpe
    }
}
