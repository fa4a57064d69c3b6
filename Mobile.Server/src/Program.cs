/*
 * TCP login server. It registers a handler that reads each UserLogin packet as Users and answers
 * on the same connection with a ResLogin packet that wraps DoUsers.Login's result. It then listens
 * on every IPv4 interface at port 3003.
 */
using System;
using System.Net;
using System.Threading;
using Mobile.Business;
using Mobile.Entity;
using NetworkCommsDotNet;

namespace Mobile.Server
{
    public class Program
    {
        public static void Start()
        {
            NetworkComms.AppendGlobalIncomingPacketHandler<Users>("UserLogin", (header, connection, user) =>
            {
                connection.SendObject("ResLogin", new ResMessage(DoUsers.Login(user.Name, user.PassWord)));
            });
            TCPConnection.StartListening(new IPEndPoint(IPAddress.Any, 3003), false);
            Console.WriteLine("Listening on TCP port 3003");
        }

        static void Main(string[] args)
        {
            Start();
            // Listening runs on background tasks, so Main blocks forever to keep the process
            // alive.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
