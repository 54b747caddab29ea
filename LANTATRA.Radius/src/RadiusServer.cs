using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Diagnostics;
using LANTATRA.Radius.Common;
using System.Threading;
using System.Net;

namespace LANTATRA.Radius
{
    /// <summary>
    /// Base for RADIUS servers. It drops packets from unregistered addresses, parses the rest, and
    /// passes valid ones to ProcessRadiusPacketBuffer on a pool thread.
    /// </summary>
    public abstract class RadiusServer : UDPServerService
    {
        #region General Variable

        /// <summary>
        /// Keys are client IP addresses in the IPAddress.ToString format. Values are the shared
        /// secrets.
        /// </summary>
        protected Dictionary<string, string> RadiusClients = null;

        protected IRadiusDataAccess RadiusDataAccess = null;

        #endregion


        /// <summary>
        /// Overriden constructor requiring the name of the IRadiusDataAccess assembly.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="bufferCount"></param>
        /// <param name="serviceName"></param>
        /// <param name="dataAccessAssemblyName"></param>
        public RadiusServer(int port, int bufferCount, string serviceName, string dataAccessAssemblyName)
            : base(port, bufferCount, serviceName)
        {
            // A load failure is logged and rethrown, so no server is built without its data access.
            try
            {
                RadiusDataAccess = (IRadiusDataAccess)CreateObjectFromAssembly(dataAccessAssemblyName, "RadiusDataAccess");
            }
            // Log an exception in the assembly loading process
            catch (Exception e)
            {
                EventLog.WriteEntry("LANTATRA Radius", "An Exception occurred in LANTATRA.Radius.RadiusServer():\n\n" + e.Message, EventLogEntryType.Error);
                LANTATRA.Utils.LogManagement.AddToLog("An Exception occurred in LANTATRA.Radius.RadiusServer():\n\n" + e.Message, false, "");
                throw;
            }
            RadiusClients = new Dictionary<string, string>();
        }


        /// <summary>
        /// Create an object using reflection--call its default constructor--
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        private object CreateObjectFromAssembly(string assemblyName, string className)
        {
            // The type name is built as assemblyName.className, so the class must live in a
            // namespace equal to the assembly name.
            System.Runtime.Remoting.ObjectHandle oh = Activator.CreateInstance(assemblyName, assemblyName + "." + className);
            return oh.Unwrap();
        }

        #region ManagedIOCPService Overloaded Methods

        /// <summary>
        /// OnStart - Load the RADIUS clients and begin the UDP service.
        /// </summary>
        /// <param name="args">standard start args</param>
        protected override void OnStart(string[] args)
        {
            // Load the active radius clients and their passphrases from serverTier.
            RadiusClients.Clear();
            // A false result is only a warning. The service starts anyway, and with an empty
            // client list every packet is dropped as unknown.
            if (!RadiusDataAccess.GetRadiusClients(ref RadiusClients))
            {
                EventLog.WriteEntry(ServiceName, "Could not load RADIUS clients from IRadiusDataAccess. Check that there are clients.", EventLogEntryType.Warning);
                LANTATRA.Utils.LogManagement.AddToLog("Could not load RADIUS clients from IRadiusDataAccess. Check that there are clients.");
            }
                

            // Begin the UDP Service.
            base.OnStart(args);
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Finds the passphrase of the provided RadiusClient.
        /// </summary>
        /// <param name="endpoint">The EndPoint supplying the client address.</param>
        /// <returns>The passphrase corresponding to the client as a byte array.</returns>
        protected byte[] GetSharedSecret(EndPoint endpoint)
        {
            // The key must match the RadiusClients key format. An unknown address yields an empty
            // secret, not null.
            string key = ((IPEndPoint)endpoint).Address.ToString();
            if (RadiusClients.ContainsKey(key))
                return Encoding.ASCII.GetBytes(RadiusClients[key]);
            else
                return new byte[] { };
        }

        #endregion


        #region ManagedIOCPService Overloaded Methods

        /// <summary>
        /// Queue the request on the thread-pool to be processed by ProcessPacketBuffer.
        /// </summary>
        /// <param name="buffer"></param>
        protected override void PacketReceived(UDPPacketBuffer buffer)
        {
            // Processing is handed to the thread pool so the receive path is not held up by
            // parsing and authentication.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessPacketBuffer), buffer);
        }

        /// <summary>
        /// Convert the UDPPacketBuffer to a RadiusPacketBuffer and call ProcessRadiusPacketBuffer.
        /// </summary>
        /// <param name="context"></param>
        private void ProcessPacketBuffer(object context)
        {
            // Get the passed argument.
            UDPPacketBuffer buffer = (UDPPacketBuffer)context;
            // Convert the PacketBuffer to a RadiusPacketBuffer.
            RadiusPacketBuffer rpb = new RadiusPacketBuffer();
            // The array reference is shared, so the packet bytes are not copied.
            rpb.Data = buffer.Data;
            rpb.DataLength = buffer.DataLength;
            rpb.RemoteEndPoint = buffer.RemoteEndPoint;

            // Ignore the buffer immediately if this is an unknown client.
            if (!RadiusClients.ContainsKey(((IPEndPoint)rpb.RemoteEndPoint).Address.ToString()))
            {
                EventLog.WriteEntry(ServiceName, "Unknown RADIUS client. (" + ((IPEndPoint)rpb.RemoteEndPoint).Address.ToString() + ")", EventLogEntryType.Warning);
                LANTATRA.Utils.LogManagement.AddToLog("Unknown RADIUS client. (" + ((IPEndPoint)rpb.RemoteEndPoint).Address.ToString() + ")", false, "SYS");
                ReleasePacketBuffer(rpb);
                return;
            }

            // Immediately discard packets with invalid packet lengths.
            switch (rpb.Parse())
            {
                case RadiusPacketBuffer.ParseError.InvalidPacketLength:
                    EventLog.WriteEntry(ServiceName, "An invalid packet length was detected.", EventLogEntryType.Warning);
                    LANTATRA.Utils.LogManagement.AddToLog("An invalid packet length was detected.", false, "SYS");
                    ReleasePacketBuffer(rpb);
                    return;

                case RadiusPacketBuffer.ParseError.InvalidCodeField:
                    EventLog.WriteEntry(ServiceName, "An invalid code field was detected.", EventLogEntryType.Warning);
                    LANTATRA.Utils.LogManagement.AddToLog("An invalid code field was detected.", false, "SYS");
                    ReleasePacketBuffer(rpb);
                    return;
                case RadiusPacketBuffer.ParseError.InvalidLengthField:
                    EventLog.WriteEntry(ServiceName, "An invalid length field was detected.", EventLogEntryType.Warning);
                    LANTATRA.Utils.LogManagement.AddToLog("An invalid length field was detected.", false, "SYS");
                    ReleasePacketBuffer(rpb);
                    return;

                case RadiusPacketBuffer.ParseError.InvalidAttributeLengthField:
                    EventLog.WriteEntry(ServiceName, "An invalid attribute length field was detected.", EventLogEntryType.Warning);
                    LANTATRA.Utils.LogManagement.AddToLog("An invalid attribute length field was detected.", false, "SYS");
                    // Unlike the other parse errors, this one is answered. An Access-Reject
                    // carrying the message is serialized with the client's shared secret.
                    rpb.Attributes.Clear();
                    rpb.CodeType = RadiusCodeType.AccessReject;
                    rpb.Attributes.Add(new RadiusAttribute(RadiusAttributeType.ReplyMessage, "An invalid attribute length field was detected."));
                    byte[] sharedSecret = GetSharedSecret(rpb.RemoteEndPoint);
                    rpb.Serialize(ref sharedSecret);
                    // The buffer is not released here. Release is left to PacketSent.
                    AsyncBeginSend(rpb);
                    return;

                // Otherwise, continue to process the packet.
                default:
                    break;
            }

            // Otherwise, continue to process the packet.
            ProcessRadiusPacketBuffer(rpb);
        }
        #endregion

        /// <summary>
        /// Implemented in classes that extend the abstract RadiusServer class. This method processes a RADIUS packet, performing
        /// the appropriate validation and authentication steps. Once a RadiusPacketBuffer has been succcesfully processed,
        /// it sets the CodeType field to AccessAccept or AccessReject, in addition to appending any required attributes,
        /// and sends the packet over UDP back to the RADIUS Client.
        /// </summary>
        /// <param name="buffer"></param>
        protected abstract void ProcessRadiusPacketBuffer(RadiusPacketBuffer buffer);

        /// <summary>
        /// Check that the packet was fully sent and release the buffer.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="bytesSent"></param>
        protected override void PacketSent(UDPPacketBuffer buffer, int bytesSent)
        {
            // A short send is only logged. The buffer is released either way.
            if (bytesSent != buffer.DataLength)
            {
                EventLog.WriteEntry(ServiceName, "Packet was not completely sent.", EventLogEntryType.Warning);
                LANTATRA.Utils.LogManagement.AddToLog("Packet was not completely sent.", false, "SYS");
            }

            ReleasePacketBuffer(buffer);
        }
    }
}
