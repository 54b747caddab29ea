using System.Collections.Generic;

namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// The attributes of a RADIUS packet, in packet order.
    /// </summary>
    public class RadiusAttributeList : List<RadiusAttribute>
    {
        public int CountType(RadiusAttributeType type)
        {
            return FindAll(a => a.Type == type).Count;
        }

        /// <summary>
        /// The first attribute of the type, or null.
        /// </summary>
        public RadiusAttribute Find(RadiusAttributeType type)
        {
            return Find(a => a.Type == type);
        }
    }
}
