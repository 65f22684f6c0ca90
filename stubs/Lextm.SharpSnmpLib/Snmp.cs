// Stand-in for the Lextm.SharpSnmpLib package (not served by any registry here). It holds only the
// types and members that GwApi's SnmpManager calls, and does a real SNMPv2c GetNext walk over UDP
// with its own BER encoding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Lextm.SharpSnmpLib
{
    public enum VersionCode
    {
        V1 = 0,
        V2 = 1
    }

    /// <summary>A value of a variable binding; ToString gives its display form.</summary>
    public interface ISnmpData
    {
    }

    public class SnmpException : Exception
    {
        public SnmpException(string message) : base(message)
        {
        }
    }

    public sealed class OctetString : ISnmpData
    {
        internal byte[] Raw { get; }

        public OctetString(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal OctetString(byte[] raw)
        {
            Raw = raw;
        }

        public override string ToString() => Encoding.UTF8.GetString(Raw);
    }

    public sealed class ObjectIdentifier : ISnmpData
    {
        internal uint[] Parts { get; }

        public ObjectIdentifier(string dotted)
        {
            Parts = dotted.Trim('.').Split('.').Select(uint.Parse).ToArray();
        }

        internal ObjectIdentifier(uint[] parts)
        {
            Parts = parts;
        }

        internal bool IsBelow(ObjectIdentifier root) =>
            Parts.Length > root.Parts.Length && root.Parts.SequenceEqual(Parts.Take(root.Parts.Length));

        public override string ToString() => string.Join(".", Parts);
    }

    /// <summary>Any other value type (integers, counters, addresses, null), kept as its display text.</summary>
    internal sealed class SimpleData : ISnmpData
    {
        private readonly string text;

        internal SimpleData(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    public sealed class Variable
    {
        public ObjectIdentifier Id { get; }

        public ISnmpData Data { get; }

        public Variable(ObjectIdentifier id, ISnmpData data)
        {
            Id = id;
            Data = data;
        }
    }

    /// <summary>BER encoding and decoding of the few types an SNMP message uses.</summary>
    internal static class Ber
    {
        internal static byte[] Tlv(byte tag, byte[] content)
        {
            var ms = new MemoryStream();
            ms.WriteByte(tag);
            if (content.Length < 0x80)
            {
                ms.WriteByte((byte)content.Length);
            }
            else
            {
                var len = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                ms.WriteByte((byte)(0x80 | len.Length));
                ms.Write(len, 0, len.Length);
            }
            ms.Write(content, 0, content.Length);
            return ms.ToArray();
        }

        internal static byte[] Seq(byte tag, params byte[][] items) => Tlv(tag, items.SelectMany(x => x).ToArray());

        internal static byte[] Integer(long value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (!((value == 0 && bytes[0] < 0x80) || (value == -1 && bytes[0] >= 0x80)));
            return Tlv(0x02, bytes.ToArray());
        }

        internal static byte[] Oid(ObjectIdentifier oid)
        {
            var p = oid.Parts;
            var content = new List<byte> { (byte)(p[0] * 40 + (p.Length > 1 ? p[1] : 0)) };
            foreach (var sub in p.Skip(2))
            {
                var chunk = new List<byte> { (byte)(sub & 0x7F) };
                for (var v = sub >> 7; v > 0; v >>= 7)
                {
                    chunk.Insert(0, (byte)(0x80 | (v & 0x7F)));
                }
                content.AddRange(chunk);
            }
            return Tlv(0x06, content.ToArray());
        }

        /// <summary>Reads one TLV at pos; returns its tag and content and moves pos past it.</summary>
        internal static byte Read(byte[] data, ref int pos, out byte[] content)
        {
            byte tag = data[pos++];
            int len = data[pos++];
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7F;
                len = 0;
                for (int i = 0; i < n; i++)
                {
                    len = (len << 8) | data[pos++];
                }
            }
            content = new byte[len];
            Array.Copy(data, pos, content, 0, len);
            pos += len;
            return tag;
        }

        internal static long ToInteger(byte[] content, bool unsigned)
        {
            long v = !unsigned && content.Length > 0 && content[0] >= 0x80 ? -1 : 0;
            foreach (var b in content)
            {
                v = (v << 8) | b;
            }
            return v;
        }

        internal static ObjectIdentifier ToOid(byte[] content)
        {
            var parts = new List<uint> { (uint)(content[0] / 40), (uint)(content[0] % 40) };
            uint v = 0;
            foreach (var b in content.Skip(1))
            {
                v = (v << 7) | (uint)(b & 0x7F);
                if ((b & 0x80) == 0)
                {
                    parts.Add(v);
                    v = 0;
                }
            }
            return new ObjectIdentifier(parts.ToArray());
        }

        /// <summary>Turns a value TLV into its data; null for the v2 end-of-view and no-such markers.</summary>
        internal static ISnmpData ToData(byte tag, byte[] content)
        {
            switch (tag)
            {
                case 0x04: return new OctetString(content);
                case 0x06: return ToOid(content);
                case 0x02: return new SimpleData(ToInteger(content, false).ToString());
                case 0x41: case 0x42: case 0x43: case 0x46: return new SimpleData(ToInteger(content, true).ToString());
                case 0x40: return new SimpleData(string.Join(".", content));
                case 0x05: return new SimpleData("Null");
                case 0x80: case 0x81: case 0x82: return null;
                default: return new SimpleData(BitConverter.ToString(content));
            }
        }
    }
}

namespace Lextm.SharpSnmpLib.Messaging
{
    public enum WalkMode
    {
        Default,
        WithinSubtree
    }

    public static class Messenger
    {
        private static int requestId = Environment.TickCount & 0x7FFFFFFF;

        /// <summary>
        /// Walks the table below the given OID with GetNext requests, adding each binding to list,
        /// and returns the number of bindings read.
        /// </summary>
        public static int Walk(VersionCode version, IPEndPoint endpoint, OctetString community, ObjectIdentifier table, IList<Variable> list, int timeout, WalkMode mode)
        {
            var current = table;
            int count = 0;
            using (var udp = new UdpClient(endpoint.AddressFamily))
            {
                udp.Client.ReceiveTimeout = timeout;
                while (true)
                {
                    var next = getNext(udp, version, endpoint, community, current);
                    if (next == null || (mode == WalkMode.WithinSubtree && !next.Id.IsBelow(table)))
                    {
                        return count;
                    }
                    list.Add(next);
                    count++;
                    current = next.Id;
                }
            }
        }

        private static Variable getNext(UdpClient udp, VersionCode version, IPEndPoint endpoint, OctetString community, ObjectIdentifier oid)
        {
            int id = System.Threading.Interlocked.Increment(ref requestId) & 0x7FFFFFFF;
            var request = Ber.Seq(0x30,
                Ber.Integer((int)version),
                Ber.Tlv(0x04, community.Raw),
                Ber.Seq(0xA1,
                    Ber.Integer(id), Ber.Integer(0), Ber.Integer(0),
                    Ber.Seq(0x30, Ber.Seq(0x30, Ber.Oid(oid), Ber.Tlv(0x05, new byte[0])))));
            udp.Send(request, request.Length, endpoint);

            byte[] reply;
            try
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                reply = udp.Receive(ref from);
            }
            catch (SocketException ex)
            {
                // In this stub, a receive timeout comes out as SnmpException. The library throws
                // its Messaging.TimeoutException instead.
                throw new SnmpException("no response from " + endpoint + ": " + ex.Message);
            }

            int pos = 0;
            Ber.Read(reply, ref pos, out var message);
            pos = 0;
            Ber.Read(message, ref pos, out _);                          // version
            Ber.Read(message, ref pos, out _);                          // community
            Ber.Read(message, ref pos, out var pdu);
            pos = 0;
            Ber.Read(pdu, ref pos, out _);                              // request id
            Ber.Read(pdu, ref pos, out var status);
            Ber.Read(pdu, ref pos, out _);                              // error index
            Ber.Read(pdu, ref pos, out var bindings);
            long errorStatus = Ber.ToInteger(status, false);
            // Any non-zero error status throws SnmpException in this stub. In the library, Walk
            // treats noSuchName (status 2) as the end of a v1 walk and raises its own
            // ErrorException for other errors.
            if (errorStatus != 0)
            {
                throw new SnmpException("error status " + errorStatus + " for " + oid);
            }
            if (bindings.Length == 0)
            {
                return null;
            }
            pos = 0;
            Ber.Read(bindings, ref pos, out var binding);
            pos = 0;
            Ber.Read(binding, ref pos, out var name);
            byte tag = Ber.Read(binding, ref pos, out var value);
            var data = Ber.ToData(tag, value);
            return data == null ? null : new Variable(Ber.ToOid(name), data);
        }
    }
}
