using System.Collections.Generic;

namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// Source of the RADIUS clients: fills the table of client addresses and their shared secrets.
    /// </summary>
    public interface IRadiusDataAccess
    {
        bool GetRadiusClients(ref Dictionary<string, string> dictionary);
    }
}
