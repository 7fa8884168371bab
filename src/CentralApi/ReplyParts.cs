namespace belmeTix.AppCommon.CentralApi
{
    /// <summary>
    /// Parts of the central service's replies that nothing here reads; like MetaData, they have
    /// no members, so any nested content is dropped.
    /// </summary>
    public class Kd
    {
    }

    public class site
    {
    }

    public class MobileAppInventory
    {
    }
}
