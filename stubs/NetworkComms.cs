// Stand-in for NetworkComms.Net v2: the members that the client and the server call, sending a packet's type and its object's protobuf-net bytes over real TCP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ProtoBuf;

namespace NetworkCommsDotNet
{
    public class ConnectionInfo
    {
        public string IP;
        public int Port;

        public ConnectionInfo(string ip, int port)
        {
            IP = ip;
            Port = port;
        }
    }

    public class PacketHeader
    {
    }

    public class Connection
    {
        readonly NetworkStream stream;

        protected Connection(TcpClient client)
        {
            stream = client.GetStream();
        }

        protected (string, byte[]) Receive()
        {
            BinaryReader reader = new BinaryReader(stream);
            return (reader.ReadString(), reader.ReadBytes(reader.ReadInt32()));
        }

        /// <summary>
        /// Frames each packet as a type string, an int length and protobuf bytes, a format of this
        /// stub rather than the library's wire format.
        /// </summary>
        public void SendObject(string packetType, object obj)
        {
            MemoryStream body = new MemoryStream();
            Serializer.NonGeneric.Serialize(body, obj);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(packetType);
            writer.Write((int)body.Length);
            writer.Write(body.ToArray());
        }

        public T SendReceiveObject<T>(string sendType, string expectedReturnType, int timeoutMs, object sendObject)
        {
            SendObject(sendType, sendObject);
            // A reply that misses the timeout surfaces as an IOException from the socket, not as
            // the library's ExpectedReturnTimeoutException.
            stream.ReadTimeout = timeoutMs;
            (string packetType, byte[] data) = Receive();
            while (packetType != expectedReturnType)
            {
                NetworkComms.Handle(packetType, this, data);
                (packetType, data) = Receive();
            }
            return Serializer.Deserialize<T>(new MemoryStream(data));
        }
    }

    public class TCPConnection : Connection
    {
        TCPConnection(TcpClient client) : base(client)
        {
        }

        /// <summary>
        /// Always opens a new TCP connection and ignores establishIfRequired, whereas
        /// NetworkComms.Net reuses an existing connection to the same endpoint.
        /// </summary>
        public static TCPConnection GetConnection(ConnectionInfo connectionInfo, bool establishIfRequired)
        {
            return new TCPConnection(new TcpClient(connectionInfo.IP, connectionInfo.Port));
        }

        public static void StartListening(IPEndPoint localEndPoint, bool useRandomPortFailOver)
        {
            TcpListener listener = new TcpListener(localEndPoint);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    new TCPConnection(listener.AcceptTcpClient()).Listen();
                }
            });
        }

        void Listen()
        {
            Task.Run(() =>
            {
                while (true)
                {
                    (string packetType, byte[] data) = Receive();
                    NetworkComms.Handle(packetType, this, data);
                }
            });
        }
    }

    public static class NetworkComms
    {
        static readonly Dictionary<string, Action<Connection, byte[]>> handlers = new Dictionary<string, Action<Connection, byte[]>>();

        public static void AppendGlobalIncomingPacketHandler<T>(string packetType, Action<PacketHeader, Connection, T> handler)
        {
            Action<Connection, byte[]> existing;
            handlers.TryGetValue(packetType, out existing);
            handlers[packetType] = existing + ((connection, data) => handler(new PacketHeader(), connection, Serializer.Deserialize<T>(new MemoryStream(data))));
        }

        internal static void Handle(string packetType, Connection connection, byte[] data)
        {
            handlers.GetValueOrDefault(packetType)?.Invoke(connection, data);
        }
    }

    public class Resource
    {
        public class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}

namespace DPSBase
{
    public abstract class DataSerializer
    {
    }

    public class Resource
    {
        public class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
