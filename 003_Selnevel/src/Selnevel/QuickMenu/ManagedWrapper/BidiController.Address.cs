using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;

namespace Selnevel.QuickMenu.ManagedWrapper
{
    /// <summary>
    /// Finds the printer's address through its standard TCP/IP port: TrgKey is the printer name,
    /// the spooler's registry names its port, and the port monitor holds the port's host.
    /// </summary>
    public partial class BidiController
    {
        private const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers\";
        private const string TcpIpPortsKey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\";

        public override REMOTEUI_RESULT GetIPAddress(ref string ipAddress)
        {
            if (null == TrgKey)
            {
                return REMOTEUI_RESULT.UNEXPECTED;
            }

            string portName = ReadLocalMachineString(PrintersKey + TrgKey, "Port");
            if (string.IsNullOrEmpty(portName))
            {
                return REMOTEUI_RESULT.SEARCH_FAILED;
            }

            // HostName holds a name or an IPv6 address; IPAddress holds the IPv4 address.
            string address = ReadLocalMachineString(TcpIpPortsKey + portName, "HostName");
            if (string.IsNullOrEmpty(address))
            {
                address = ReadLocalMachineString(TcpIpPortsKey + portName, "IPAddress");
            }
            if (string.IsNullOrEmpty(address))
            {
                return REMOTEUI_RESULT.SEARCH_FAILED;
            }

            IPAddress parsed;
            if (!IPAddress.TryParse(address, out parsed))
            {
                return REMOTEUI_RESULT.INVALID_ADDRESS;
            }

            ipAddress = parsed.ToString();
            return REMOTEUI_RESULT.SEARCH_SUCCESS;
        }

        private static bool IsValidateAddressV4(string ipAddress)
        {
            IPAddress parsed;
            return IPAddress.TryParse(ipAddress, out parsed) && parsed.AddressFamily == AddressFamily.InterNetwork;
        }

        private static string ReadLocalMachineString(string keyName, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                return key == null ? null : key.GetValue(valueName) as string;
            }
        }
    }
}
