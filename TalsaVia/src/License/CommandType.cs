/*
 * Names license commands: read or make a license code, read system, unique ID, or all.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TalsaVia.License
{
    public enum CommandType
    {
        ReadLicenseCode,
        makeLicenseCode,
        ReadSystem,
        ReadUniqueID,
        ReadAll,
    }
}
