/*
 * Reads network adapter MAC addresses to identify the machine and ties that identity to licensing.
 * GetEncryptedNodeId builds the node ID from GetMACAddressNew, which uses NetworkInterface.
 * GetMACAddress and VerifyMACAddress query WMI's Win32_NetworkAdapterConfiguration instead and
 * strip the colons, so their addresses are plain hex. VerifyMACAddress checks a MAC taken from a
 * license file against every adapter on the machine.
 */
using System;
using System.Management;
using System.Web;
using System.Net.NetworkInformation;
namespace BusinessAccessLayer
{
    public class NodeLocking
    {
        public NodeLocking()
        {
            
        }

        /// <summary>
        /// Get the MAC address of the computer with the New Namespace.
        /// </summary>
        public string GetMACAddressNew()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            String macAddresses = string.Empty;
            foreach (NetworkInterface adapter in nics)
            {
                // Only the first adapter whose physical address string is non-empty is kept, and
                // later iterations skip the assignment. The result therefore depends on the order
                // in which the system lists adapters.
                if (macAddresses == string.Empty) 
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    macAddresses = adapter.GetPhysicalAddress().ToString();
                }
            }
            return macAddresses;
        }
        /// <summary>
        /// Get the MAC address of the computer.
        /// </summary>
        [Obsolete("Use new method GetMACAddressNew().")]
        public string GetMACAddress()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            String macAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (macAddress == string.Empty)
                {
                    // Only IP-enabled adapters count, and the first one found wins.
                    if ((bool)mo["IPEnabled"] == true)
                        macAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            // Removes the colon separators so the result is plain hex digits, the same form
            // VerifyMACAddress compares against.
            macAddress = macAddress.Replace(":", "");
            return macAddress;
        }
        /// <summary>
        /// Verify that the MAC is the same as given in the license file
        /// </summary>
        public string VerifyMACAddress(string macAddressLicFile)
        {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                String macAddress = string.Empty;
                foreach (ManagementObject mo in moc)
                {
                    // Adapters that report no MAC are skipped.
                    if (mo["MacAddress"] != null)
                    {    
                        macAddress = mo["MacAddress"].ToString();
                        macAddress = macAddress.Replace(":", "");
                        //Verify the MAC Address
                        if (macAddressLicFile == macAddress)
                        {
                            // Returns on the first match, so a result equal to the argument means
                            // the license MAC was found on this machine.
                            return macAddress;
                        }
                    }
                    mo.Dispose();
                }            
            // With no match, this is the last MAC examined, which differs from the argument.
            return macAddress;     
        }

        public string GetEncryptedNodeId(string password, string companyDetails)
        {
            // The "*" separates the node ID from the company details in the plaintext before
            // Encryption.Encrypt is applied with the password.
            return Encryption.Encrypt(GetNodeId() + "*" + companyDetails, password);
        }

        private string GetNodeId()
        {
            return GetMACAddressNew();            
        }
    }
}
