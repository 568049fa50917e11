/*
 * Returns true only when info and its SkinTemplateIds are non-null and contain the skin id.
 */
using System.Linq;

namespace Belsavio.DataModels
{
    public static class ValiantTemplateUnlockInfoExtensions
    {
        public static bool IsUnlockedSkin(this ValiantTemplateUnlockInfo info, int skinTemplateId) => info?.SkinTemplateIds?.Contains(skinTemplateId) ?? false;
    }
}
