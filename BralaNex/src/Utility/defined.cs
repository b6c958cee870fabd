using BralaNex.Utility;
using System.Drawing;

namespace BralaNex.Utility
{
    public static class defined
    {
        public static AboutBoxLannotra aboutLannotra = new AboutBoxLannotra();
        public static AboutBoxGARBETRO abb = new AboutBoxGARBETRO();
        public static AboutBoxPRIVOVO abi = new AboutBoxPRIVOVO();
        /// <summary>
        /// It will open dialog about version info of nenu "Help/about".
        /// </summary>
        public static void showAbout() 
        {
            if (isGARBETRO) abb.ShowDialog();
            else if (isLANNOTRA) aboutLannotra.ShowDialog();
            else abi.ShowDialog();
        }
        /// <summary>
        /// The icon of the product's about dialog.
        /// </summary>
        public static Icon myIcon
        {
            get
            {
                if (isGARBETRO) return abb.Icon;
                else if (isLANNOTRA) return aboutLannotra.Icon;
                else return abi.Icon;
            }
        }
        /// <summary>
        /// It will turn on/off the "insert time code" menu.
        /// </summary>
        public static bool SupportNTC
        {
            get
            {
                if (isLANNOTRA) return false;
                return true;
            }
        }
        /// <summary>
        /// The product company.
        /// </summary>
        public static string CompanyName
        {
            get
            {
                return "LANNOTRA";
            }
        }
        /// <summary>
        /// To check this product is PRIVOVO.
        /// </summary>
        public static bool isPRIVOVO
        {
            get
            {
                return CompanyName == "PRIVOVO";
            }
        }
        /// <summary>
        /// To check this product is GARBETRO.
        /// </summary>
        public static bool isGARBETRO
        {
            get
            {
                return CompanyName == "GARBETRO";
            }
        }
        /// <summary>
        /// To check this product is LANNOTRA.
        /// </summary>
        public static bool isLANNOTRA
        {
            get
            {
                return CompanyName == "LANNOTRA";
            }
        }
        public static ushort DeviceTagCode 
        {
            get
            {
                if(isLANNOTRA)
                    return 0x0458;
                else
                    return 0x0676;
            }
        }
    }
}
