/*
 * Holds one UDP datagram in a fixed 4224-byte array, together with its count of valid bytes and
 * its remote endpoint. Clear zeroes the array so the buffer can be reused.
 */
using System;
using System.Net;

namespace LANTATRA.Radius
{
    public class UDPPacketBuffer : PoolableObject
    {
        public const int BUFFER_SIZE = 4224;

        public byte[] Data;
        /// <summary>
        /// Only the first DataLength bytes of Data are meaningful; the rest of the array is not
        /// part of the datagram.
        /// </summary>
        public int DataLength;
        public EndPoint RemoteEndPoint;

        public UDPPacketBuffer()
            : base()
        {
            Data = new byte[UDPPacketBuffer.BUFFER_SIZE];
            RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
        }

        public void Clear()
        {
            Array.Clear(Data, 0, UDPPacketBuffer.BUFFER_SIZE);
            DataLength = 0;
            RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
        }

    }
}
