// Stand-in for UnityEngine.Ping: hands on to System.Net.NetworkInformation.Ping, aimed at the host in
// UNITY_PING_HOST (default 127.0.0.1), never at the address the game names; "off" stands for no
// network, where no answer ever comes. As in the engine, only an IP address is pinged; for any
// other address no answer comes either. The answer is waited for at once (a second at most), so a run
// on the simulated clock sees the same result every time.
using System;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public sealed class Ping
    {
        readonly PingReply reply;

        public Ping(string address)
        {
            ip = Environment.GetEnvironmentVariable("UNITY_PING_HOST");
            if (string.IsNullOrEmpty(ip)) ip = "127.0.0.1";
            if (ip == "off" || !System.Net.IPAddress.TryParse(address, out _)) return;
            try { reply = new System.Net.NetworkInformation.Ping().Send(ip, 1000); }
            catch (Exception) { reply = null; }
        }

        public string ip { get; private set; }

        public bool isDone { get { return reply != null; } }

        /// <summary>The round trip in milliseconds; -1 when no answer came.</summary>
        public int time
        {
            get { return reply == null || reply.Status != IPStatus.Success ? -1 : (int)reply.RoundtripTime; }
        }
    }
}
