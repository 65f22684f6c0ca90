/*
 * Resolves a device address once at construction and reads a subtree of values from it with an
 * SNMP v2 walk, logging the request and the result. Failures reported as SnmpException are
 * rethrown as GwApiException.
 */
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace Com.Ralvirix.Obdavia.GwApi.Commons
{
    internal class SnmpManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IPAddress _address;

        public SnmpManager(string ipAddressOrHostName)
        {
            IPAddress address;
            if (IPAddress.TryParse(ipAddressOrHostName, out address))
            {
                _address = address;
            }
            else
            {
                // Host names go through DNS, and the first returned address is used. That address
                // may be IPv4 or IPv6 depending on the order the resolver returns.
                _address = getIpAddress(ipAddressOrHostName);
            }
        }

        private static IPAddress getIpAddress(string hostName)
        {
            IPAddress[] addresses = Dns.GetHostAddresses(hostName);
            if (addresses.Length == 0)
            {
                throw new ArgumentException("Unable to retrieve address from specified host name.", nameof(hostName));
            }
            return addresses[0];
        }

        public IEnumerable<string> Walk(string oid, int timeoutMilliseconds)
        {
            log.Info($"snmpwalk: IPAddress=[{_address.ToString()}], OID=[{oid}]");

            try
            {
                List<Variable> variables = new List<Variable>();

                // Queries UDP port 161 with the community string "public". WithinSubtree ends the
                // walk once OIDs leave the requested subtree, and the timeout is given in
                // milliseconds.
                Messenger.Walk(
                    VersionCode.V2,
                    new IPEndPoint(_address, 161),
                    new OctetString("public"),
                    new ObjectIdentifier(oid),
                    variables,
                    timeoutMilliseconds,
                    WalkMode.WithinSubtree);

                // Only the values are returned, as strings in walk order; their OIDs are dropped.
                var result = variables.Select(x => x.Data.ToString()).ToArray();

                log.Info($"snmpwalk: result=[{string.Join(",", result)}]");

                return result;    
            }
            catch (SnmpException snmpEx)
            {
                // MEMO: No such name レスポンスの場合などにスローされる。
                //       OIDが指し示すオブジェクトが存在しないときに、デバイスがsnmp仕様に則って No such name を返すだけ。
                throw new GwApiException("failed to snmpwalk", null, snmpEx);
            }
        }
    }
}
