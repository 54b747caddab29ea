using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;

namespace LANTATRA.Radius
{
    /// <summary>
    /// The ManagedIOCPService: a service that receives UDP datagrams into pooled buffers and
    /// hands each finished receive and send to its worker threads through a ManagedIOCP.
    /// </summary>
    public abstract class UDPServerService : ServiceBase
    {
        #region General Variable

        private int port;
        private int bufferCount;
        private Socket udpSocket = null;
        private ObjectPool bufferPool = null;
        private ManagedIOCP mIOCP = null;
        private Thread[] workers = null;

        /// <summary>
        /// A finished send, queued on the ManagedIOCP beside the received buffers.
        /// </summary>
        private class SendCompletion
        {
            public UDPPacketBuffer Buffer;
            public int BytesSent;
        }

        #endregion

        /// <summary>
        /// bufferCount receives are kept posted at once, and as many worker threads serve them.
        /// </summary>
        public UDPServerService(int port, int bufferCount, string serviceName)
        {
            this.port = port;
            this.bufferCount = bufferCount;
            this.ServiceName = serviceName;
        }

        #region ManagedIOCPService Methods

        /// <summary>
        /// OnStart - start the worker threads, bind the UDP port and begin receiving.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            bufferPool = new ObjectPool(new PacketBufferFactory());
            mIOCP = new ManagedIOCP(bufferCount);
            workers = new Thread[bufferCount];
            for (int i = 0; i < bufferCount; i++)
            {
                workers[i] = new Thread(new ThreadStart(WorkerThread));
                workers[i].IsBackground = true;
                workers[i].Start();
            }

            udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            udpSocket.Bind(new IPEndPoint(IPAddress.Any, port));
            for (int i = 0; i < bufferCount; i++)
                AsyncBeginReceive();
        }

        /// <summary>
        /// OnStop - close the socket, release the worker threads and wait for them to end.
        /// </summary>
        protected override void OnStop()
        {
            udpSocket.Close();
            mIOCP.Close();
            foreach (Thread worker in workers)
                worker.Join();
        }

        private void WorkerThread()
        {
            IOCPHandle handle = mIOCP.Register();
            try
            {
                while (true)
                {
                    object completion = handle.Wait();
                    SendCompletion sent = completion as SendCompletion;
                    if (sent != null)
                        PacketSent(sent.Buffer, sent.BytesSent);
                    else
                        PacketReceived((UDPPacketBuffer)completion);
                }
            }
            catch (ManagedIOCPException)
            {
                // The ManagedIOCP was closed: the service is stopping.
            }
        }

        private void AsyncBeginReceive()
        {
            UDPPacketBuffer buffer = (UDPPacketBuffer)bufferPool.GetObject();
            try
            {
                udpSocket.BeginReceiveFrom(buffer.Data, 0, UDPPacketBuffer.BUFFER_SIZE, SocketFlags.None,
                    ref buffer.RemoteEndPoint, new AsyncCallback(AsyncEndReceive), buffer);
            }
            catch (ObjectDisposedException)
            {
                // The socket was closed: the service is stopping.
            }
        }

        private void AsyncEndReceive(IAsyncResult iar)
        {
            UDPPacketBuffer buffer = (UDPPacketBuffer)iar.AsyncState;
            try
            {
                buffer.DataLength = udpSocket.EndReceiveFrom(iar, ref buffer.RemoteEndPoint);
            }
            catch (SocketException)
            {
                // A failed receive loses only its own datagram.
                ReleasePacketBuffer(buffer);
                AsyncBeginReceive();
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            AsyncBeginReceive();
            mIOCP.Dispatch(buffer);
        }

        /// <summary>
        /// Sends Data[0..DataLength) to RemoteEndPoint; PacketSent follows on a worker thread.
        /// </summary>
        protected void AsyncBeginSend(UDPPacketBuffer buffer)
        {
            try
            {
                udpSocket.BeginSendTo(buffer.Data, 0, buffer.DataLength, SocketFlags.None,
                    buffer.RemoteEndPoint, new AsyncCallback(AsyncEndSend), buffer);
            }
            catch (Exception)
            {
                PacketSent(buffer, 0);
            }
        }

        private void AsyncEndSend(IAsyncResult iar)
        {
            SendCompletion sent = new SendCompletion();
            sent.Buffer = (UDPPacketBuffer)iar.AsyncState;
            try
            {
                sent.BytesSent = udpSocket.EndSendTo(iar);
            }
            catch (Exception)
            {
                sent.BytesSent = 0;
            }
            mIOCP.Dispatch(sent);
        }

        /// <summary>
        /// Gives the buffer back to the pool, cleared.
        /// </summary>
        protected void ReleasePacketBuffer(UDPPacketBuffer buffer)
        {
            buffer.Clear();
            bufferPool.AddToPool(buffer);
        }

        protected abstract void PacketReceived(UDPPacketBuffer buffer);

        protected abstract void PacketSent(UDPPacketBuffer buffer, int bytesSent);

        #endregion
    }
}
