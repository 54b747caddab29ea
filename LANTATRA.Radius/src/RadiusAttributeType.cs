namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// RADIUS attribute types, numbered as in RFC 2865.
    /// </summary>
    public enum RadiusAttributeType : byte
    {
        UserName = 1,
        UserPassword = 2,
        ReplyMessage = 18
    }
}
