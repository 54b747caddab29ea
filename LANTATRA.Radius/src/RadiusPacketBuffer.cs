/*
 * Reads and writes RADIUS packets in the UDP buffer's Data. Parse checks the received octets and
 * fills CodeType, Identifier, Authenticator and Attributes. Serialize writes those same fields
 * back over Data, so a reply built on a parsed request is signed with the request's authenticator
 * still held in Authenticator.
 */
using System;
using System.Security.Cryptography;

namespace LANTATRA.Radius.Common
{
    /// <summary>
    /// A UDP packet buffer read and written as a RADIUS packet (RFC 2865): code, identifier,
    /// length, authenticator and attributes.
    /// </summary>
    public class RadiusPacketBuffer : UDPPacketBuffer
    {
        public const int MIN_PACKET_LENGTH = 20;
        public const int MAX_PACKET_LENGTH = 4096;

        public enum ParseError
        {
            None,
            InvalidPacketLength,
            InvalidCodeField,
            InvalidLengthField,
            InvalidAttributeLengthField
        }

        public RadiusCodeType CodeType;
        public byte Identifier;
        public byte[] Authenticator = new byte[16];
        public RadiusAttributeList Attributes = new RadiusAttributeList();

        /// <summary>
        /// Reads the packet from Data[0..DataLength). Octets past the length field are padding.
        /// </summary>
        public ParseError Parse()
        {
            Attributes.Clear();
            if (DataLength < MIN_PACKET_LENGTH || DataLength > MAX_PACKET_LENGTH)
                return ParseError.InvalidPacketLength;

            CodeType = (RadiusCodeType)Data[0];
            if (!Enum.IsDefined(typeof(RadiusCodeType), CodeType))
                return ParseError.InvalidCodeField;

            // The length field is big-endian: octets 0x00 and 0x2C give 44. It may be shorter than
            // DataLength but never longer, and never below the 20-octet header.
            int length = (Data[2] << 8) | Data[3];
            if (length < MIN_PACKET_LENGTH || length > DataLength)
                return ParseError.InvalidLengthField;

            Identifier = Data[1];
            Buffer.BlockCopy(Data, 4, Authenticator, 0, 16);

            for (int i = MIN_PACKET_LENGTH; i < length; )
            {
                // Each attribute is a type octet, a length octet that counts both header octets,
                // and the value. For example, type 1 with length 7 yields a 5-octet value and
                // moves i on by 7. A length octet that lies past the packet end reads as 0 and
                // fails the check.
                int attributeLength = (i + 1 < length) ? Data[i + 1] : 0;
                if (attributeLength < 2 || i + attributeLength > length)
                    return ParseError.InvalidAttributeLengthField;
                byte[] value = new byte[attributeLength - 2];
                Buffer.BlockCopy(Data, i + 2, value, 0, value.Length);
                Attributes.Add(new RadiusAttribute((RadiusAttributeType)Data[i], value));
                i += attributeLength;
            }
            return ParseError.None;
        }

        /// <summary>
        /// Writes the reply into Data with the Response Authenticator: MD5 of code, identifier,
        /// length, the request authenticator, the attributes and the shared secret.
        /// </summary>
        public void Serialize(ref byte[] sharedSecret)
        {
            // Attribute octets start right after the 20-octet header, and each attribute adds its
            // value length plus 2 to length.
            int length = MIN_PACKET_LENGTH;
            Data[0] = (byte)CodeType;
            Data[1] = Identifier;
            Buffer.BlockCopy(Authenticator, 0, Data, 4, 16);
            foreach (RadiusAttribute attribute in Attributes)
            {
                Data[length] = (byte)attribute.Type;
                Data[length + 1] = (byte)(attribute.StringValue.Length + 2);
                Buffer.BlockCopy(attribute.StringValue, 0, Data, length + 2, attribute.StringValue.Length);
                length += attribute.StringValue.Length + 2;
            }
            Data[2] = (byte)(length >> 8);
            Data[3] = (byte)length;

            // The hash covers Data[0..length), with the request authenticator still in place at
            // octets 4 to 19, followed by the secret. Its 16-octet result then overwrites that
            // authenticator.
            byte[] hashSource = new byte[length + sharedSecret.Length];
            Buffer.BlockCopy(Data, 0, hashSource, 0, length);
            Buffer.BlockCopy(sharedSecret, 0, hashSource, length, sharedSecret.Length);
            using (MD5 md5 = MD5.Create())
                Buffer.BlockCopy(md5.ComputeHash(hashSource), 0, Data, 4, 16);
            DataLength = length;
        }
    }
}
