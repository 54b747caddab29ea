/*
 * Test helper that runs the built exes under mono, writes their settings, and exchanges RADIUS
 * packets with the server over loopback UDP. Each instance has its own temporary folder and its
 * own two ports. StartStandIn and WriteSettings must run before the server starts, because the
 * server reads its settings and calls the web service. Dispose stops whichever processes were
 * started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LANTATRA.Tests
{
    /// <summary>
    /// Starts the built programs under mono and speaks RADIUS to the server.
    /// </summary>
    public class Programs : IDisposable
    {
        public const string Settings = @"Software\SyvaVex\Settings";
        /// <summary>
        /// The test output folder, where the built exes are looked for.
        /// </summary>
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Folder = TestRegistry.NewFolder();
        public readonly StringBuilder Output = new StringBuilder();
        /// <summary>
        /// Each port is taken once, when the instance is created, and is reused by the server and
        /// web service that this instance starts.
        /// </summary>
        public int RadiusPort = FreePort(), WebPort = FreePort();
        private Process standIn, server;

        public static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port; the listener is stopped at once so
            // the number can be handed to another process.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static Process Mono(string exe, string args, StringBuilder output)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + args);
            info.UseShellExecute = false;
            info.RedirectStandardInput = info.RedirectStandardOutput = true;
            Process p = Process.Start(info);
            // Output lines arrive on another thread, so appends are locked; the last event carries
            // null data and adds an empty line.
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            return p;
        }

        /// <summary>The stand-in web service with the users "SITE1 alice 123456" and "SITE1 bob 654321".</summary>
        public void StartStandIn()
        {
            // One "siteId userName otp" entry per line, the format the web service reads.
            File.WriteAllText(Path.Combine(Folder, "users.txt"), "SITE1 alice 123456\nSITE1 bob 654321\n");
            standIn = Mono("eAuthService.exe", WebPort + " \"" + Path.Combine(Folder, "users.txt") + "\"", new StringBuilder());
            // Polls until a TCP connection succeeds, which means the HTTP listener is accepting.
            WaitFor(() => { try { new TcpClient("127.0.0.1", WebPort).Close(); return true; } catch { return false; } });
        }

        /// <summary>Writes the server's settings for this folder, with the clients file's text.</summary>
        public void WriteSettings(string clients)
        {
            File.WriteAllText(Path.Combine(Folder, "clients.txt"), clients);
            // The arguments are value name and value pairs. The site id SITE1 matches the users
            // file, and the URL points at this instance's web service port.
            TestRegistry.Set(Settings, "RadiusAuthPort", RadiusPort.ToString(),
                "ClientsTxtFilePath", Path.Combine(Folder, "clients.txt"),
                "RadiusLogFilePath", Path.Combine(Folder, "radius.log"),
                "eAuthServiceURL", "http://127.0.0.1:" + WebPort + "/service.asmx", "eAuthSiteID", "SITE1");
        }

        /// <summary>Starts the server in debug mode and waits until it listens or ends.</summary>
        public void StartDebugServer()
        {
            server = Mono("LANTATRA.Radius.exe", "mode=debug", Output);
            // "Type 'Q'" is printed once the server is listening; checking HasExited stops the
            // wait early when startup fails.
            WaitFor(() => server.HasExited || Output.ToString().Contains("Type 'Q'"));
        }

        /// <summary>
        /// Blocks for up to 20 seconds and then reports whether the process has ended.
        /// </summary>
        public bool ServerExited { get { return server.WaitForExit(20000); } }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls up to 300 times at 100 ms, about 30 seconds. It returns quietly on timeout, so
            // callers check the outcome with their own asserts.
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
        }

        /// <summary>
        /// Hashes the parts joined in order, for example the secret followed by a 16-byte block.
        /// </summary>
        public static byte[] Md5(params byte[][] parts)
        {
            MemoryStream all = new MemoryStream();
            foreach (byte[] part in parts)
                all.Write(part, 0, part.Length);
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(all.ToArray());
        }

        /// <summary>An Access-Request (or the given code) with User-Name and the PAP-hidden User-Password.</summary>
        public static byte[] Request(byte code, byte id, byte[] authenticator, string secret, string user, string password)
        {
            MemoryStream packet = new MemoryStream();
            // Header layout: code, identifier and two length bytes, followed below by the 16-byte
            // Request Authenticator.
            packet.Write(new byte[] { code, id, 0, 0 }, 0, 4);
            packet.Write(authenticator, 0, 16);
            if (user != null)
                Attribute(packet, 1, Encoding.ASCII.GetBytes(user));
            if (password != null)
            {
                // The password is zero-padded to a multiple of 16 bytes, so 654321 becomes 16
                // bytes and an empty password becomes none.
                byte[] hidden = new byte[(password.Length + 15) / 16 * 16];
                Encoding.ASCII.GetBytes(password).CopyTo(hidden, 0);
                byte[] previous = authenticator;
                for (int block = 0; block < hidden.Length; block += 16)
                {
                    // Each 16-byte block is XORed with MD5(secret + previous). The first block
                    // uses the authenticator; each later block uses the hidden block before it, as
                    // RFC 2865 defines for User-Password.
                    byte[] mask = Md5(Encoding.ASCII.GetBytes(secret), previous);
                    for (int i = 0; i < 16; i++)
                        hidden[block + i] ^= mask[i];
                    previous = new byte[16];
                    Array.Copy(hidden, block, previous, 0, 16);
                }
                Attribute(packet, 2, hidden);
            }
            byte[] data = packet.ToArray();
            // The total length goes in the low length byte; the high byte was written as zero.
            data[3] = (byte)data.Length;
            return data;
        }

        private static void Attribute(MemoryStream packet, byte type, byte[] value)
        {
            packet.WriteByte(type);
            // The attribute length counts the type and length bytes, so a 3-byte user name gives
            // 5.
            packet.WriteByte((byte)(value.Length + 2));
            packet.Write(value, 0, value.Length);
        }

        /// <summary>Sends the packet to the server and returns its answer, or null after two seconds.</summary>
        public byte[] Send(byte[] packet)
        {
            // Binds to a loopback port chosen by the OS, so the reply comes back to this client.
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // After 2000 ms without a reply, Receive throws SocketException and the method
                // returns null.
                client.Client.ReceiveTimeout = 2000;
                client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Loopback, RadiusPort));
                IPEndPoint from = null;
                try { return client.Receive(ref from); }
                catch (SocketException) { return null; }
            }
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited)
            {
                // Sends q, the debug server's quit command, then kills the process if it has not
                // ended within 10 seconds.
                server.StandardInput.WriteLine("q");
                if (!server.WaitForExit(10000))
                    server.Kill();
            }
            // The web service process has no quit command, so it is killed.
            if (standIn != null)
                standIn.Kill();
        }
    }
}
