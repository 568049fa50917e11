/*
 * Holds the game-setting response: an asset root URL, a MasterVersion, an array of ResourceInfo
 * and an update-time string. The static constructor registers four fields at positions 0 to 3, and
 * the explicit IRecordAccessor methods map those same positions onto the properties, so the
 * serializer can fill or read the struct by index instead of by property name. No field is
 * registered as numeric, so GetNumber always returns default(Number) and SetNumber discards its
 * input.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetGameSettingResponse : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Asset Bundle参照時に利用するルートのURL
        /// </summary>
        public string AssetRootUrl { get; set; }

        public MasterVersion MasterVersion { get; set; }

        /// <summary>
        /// アセットバンドルの情報
        /// </summary>
        public ResourceInfo[] Resources { get; set; }

        public string ResourcesUpdateTime { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="assetRootUrl">Setter for AssetRootUrl.See also <see cref="AssetRootUrl"/>.</param>
        /// <param name="masterVersion">Setter for MasterVersion.See also <see cref="MasterVersion"/>.</param>
        /// <param name="resources">Setter for Resources.See also <see cref="Resources"/>.</param>
        /// <param name="resourcesUpdateTime">Setter for ResourcesUpdateTime.See also <see cref="ResourcesUpdateTime"/>.</param>
        public GetGameSettingResponse(string assetRootUrl, MasterVersion masterVersion, ResourceInfo[] resources, string resourcesUpdateTime)
        {
            AssetRootUrl = assetRootUrl;
            MasterVersion = masterVersion;
            Resources = resources;
            ResourcesUpdateTime = resourcesUpdateTime;
        }

        static GetGameSettingResponse()
        {
            // The Resources property is stored under the wire name resource_info, not resources,
            // so renaming either side alone breaks the mapping at position 2.
            TypeRepository.Register(typeof(GetGameSettingResponse), new ComplexTypeInfo(typeof(GetGameSettingResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "asset_root_url", 0, false),
                new RecordFieldInfo(typeof(MasterVersion), "master_version", 1, false),
                new RecordFieldInfo(typeof(ResourceInfo[]), "resource_info", 2, false),
                new RecordFieldInfo(typeof(string), "resources_update_time", 3, false)
            }, 167933622, () => default(GetGameSettingResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return AssetRootUrl;
                case 1:
                    return MasterVersion;
                case 2:
                    return Resources;
                case 3:
                    return ResourcesUpdateTime;
                // Positions beyond 3, and negative ones, return null rather than throwing.
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Because this is a struct, a call through the IRecordAccessor interface writes into the
        /// boxed copy the caller holds, and any unboxed variable the box was taken from keeps its
        /// old values; unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    AssetRootUrl = (string)value;
                    break;
                case 1:
                    MasterVersion = (MasterVersion)value;
                    break;
                case 2:
                    Resources = (ResourceInfo[])value;
                    break;
                case 3:
                    ResourcesUpdateTime = (string)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
