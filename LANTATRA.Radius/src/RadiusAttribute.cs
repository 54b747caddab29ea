using System.Text;

namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// One attribute of a RADIUS packet: its type and its value, as raw bytes or as UTF-8 text.
    /// </summary>
    public class RadiusAttribute
    {
        public RadiusAttributeType Type;

        /// <summary>
        /// The raw value octets.
        /// </summary>
        public byte[] StringValue;

        public RadiusAttribute(RadiusAttributeType type, byte[] value)
        {
            Type = type;
            StringValue = value;
        }

        public RadiusAttribute(RadiusAttributeType type, string value)
            : this(type, Encoding.UTF8.GetBytes(value))
        {
        }

        public string TextValue
        {
            get { return Encoding.UTF8.GetString(StringValue); }
        }
    }
}
