/*
 * Holds device and application details that are supplied once at construction, such as platform,
 * OS version and manufacturer.
 */
using Belsavio.DataModels;
using System;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    /// <summary>
    /// ÉAÉvÉäÉPÅ[ÉVÉáÉìÇÃèÓïÒÅB
    /// </summary>
    public class ApplicationInfo
    {
        private readonly Task<string> _getDeviceTokenAsync;

        /// <summary>
        /// åªç›ÇÃå¿å¿Ç≈åìÇÍÇÈåæåÍÇÃÉRÅ[ÉhÇÃëÂï∂éöÇà»äOÇÃï∂éöóÒÇ™ê›íËÇ≥ÇÍÇ‹Ç∑ÅB
        /// </summary>
        public Func<string> LanguageCode { get; }
        public string DeviceName { get; }
        /// <summary>
        /// Returns the same Task instance on every call, so the token is produced once and every
        /// later await reuses its result or its fault.
        /// </summary>
        public Task<string> GetDeviceTokenAsync() => _getDeviceTokenAsync;
        public ClientPlatformType ClientPlatform { get; }
        public string OsVersion { get; }
        public string Manufacturer { get; }


        public ApplicationInfo(Func<string> languageCode, string deviceName, Task<string> getDeviceTokenAsync, ClientPlatformType clientPlatform, string osVersion, string manufacturer)
        {
            // The language code is kept as a delegate and evaluated each time it is invoked, so it
            // can yield a different value after construction.
            this.LanguageCode = languageCode;
            this.DeviceName = deviceName;
            _getDeviceTokenAsync = getDeviceTokenAsync;
            this.ClientPlatform = clientPlatform;
            this.OsVersion = osVersion;
            this.Manufacturer = manufacturer;
        }
    }

}
