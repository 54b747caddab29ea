namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// The RADIUS packet codes of RFC 2865; any other code is an invalid code field.
    /// </summary>
    public enum RadiusCodeType : byte
    {
        AccessRequest = 1,
        AccessAccept = 2,
        AccessReject = 3,
        AccountingRequest = 4,
        AccountingResponse = 5,
        AccessChallenge = 11,
        StatusServer = 12,
        StatusClient = 13
    }
}
