// Stand-in for UnityEngine.Ping: hands on to System.Net.NetworkInformation.Ping, aimed at the host in
// UNITY_PING_HOST (default 127.0.0.1), never at the address the game names.
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        readonly Task<PingReply> reply;

        public Ping(string address)
        {
            this.ip = Environment.GetEnvironmentVariable("UNITY_PING_HOST");
            if (string.IsNullOrEmpty(ip)) ip = "127.0.0.1";
            try { reply = new System.Net.NetworkInformation.Ping().SendPingAsync(ip, 1000); }
            catch (Exception) { reply = null; }
        }

        public string ip { get; private set; }

        public bool isDone { get { return reply == null || reply.IsCompleted; } }

        /// <summary>The round trip in milliseconds; -1 while waiting or when no answer came.</summary>
        public int time
        {
            get
            {
                if (reply == null || !reply.IsCompleted || reply.IsFaulted || reply.Result.Status != IPStatus.Success) return -1;
                return (int)reply.Result.RoundtripTime;
            }
        }
    }
}
