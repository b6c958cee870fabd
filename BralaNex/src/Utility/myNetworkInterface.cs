/*
 * Keeps the adapter name chosen by the user and the IPv4 address found for it. Setting
 * SelectInterface looks the adapter up at once and caches the result. MyIp returns that cached
 * value without a new lookup, so the address reflects the adapter as it was when it was selected.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace BralaNex.Utility
{
    public static class myNetworkInterface
    {
        /// <summary>
        /// 藉由interface 名稱取得IP位址，只回傳IPv4格式
        /// </summary>
        /// <param name="interfaceName">名稱</param>
        /// <returns>回傳null表示未找到</returns>
        private static IPAddress getIpByInterface(string interfaceName)
        {
            // Returns the first IPv4 unicast address of the first adapter whose Description equals
            // the name exactly. Adapters with only IPv6 addresses are passed over, and null means
            // no match.
            IPAddress IpOut = null;
            NetworkInterface[] Interface = NetworkInterface.GetAllNetworkInterfaces();//取得介面集合
            foreach (NetworkInterface ni in Interface)//   此Foreach中主用針對卡片資訊
            {
                if (ni.Description == interfaceName)//   ni.Description為網卡所使用的說明
                {
                    foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            IpOut = ip.Address;
                            return IpOut;
                        }
                    }
                }
            }
            return IpOut;
        }
        private static string selectInterface = "";
        /// <summary>
        /// 取得和設定使用的介面
        /// </summary>
        public static string SelectInterface
        {
            get { return selectInterface; }
            set {
                selectInterface = value;
                // An empty name leaves MyIp at its previous value instead of clearing it.
                if (selectInterface != "")
                {
                    myIp = getIpByInterface(selectInterface);
                }
            }
        }
        private static IPAddress myIp = null;
        /// <summary>
        /// 透過選用的介面，取得自己的ip
        /// </summary>
        public static IPAddress MyIp
        {
            // Null until a non-empty interface is selected, and also when the chosen adapter has
            // no IPv4 address.
            get { return myIp; }
        }
    }
}
