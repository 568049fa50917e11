/*
 * Identifies a valiant's appearance by a template id plus an optional skin id, where a null skin
 * id means the default skin.
 */
namespace Belsavio.DataModels
{
    public struct ValiantSkinDeterminer : System.Collections.Generic.IEqualityComparer<ValiantSkinDeterminer>, System.IEquatable<ValiantSkinDeterminer>
    {
        public int TemplateId;
        public int? SkinId;

        public bool IsDefaultSkin => SkinId == null;

        public ValiantSkinDeterminer(int templateId) : this(templateId, null) { }
        public ValiantSkinDeterminer(int templateId, int? skinId)
        {
            TemplateId = templateId;
            SkinId = skinId;
        }

        /// <summary>
        /// Uses nullable comparison: a null SkinId equals only another null, so (3, null) and (3,
        /// 0) are not equal.
        /// </summary>
        public bool Equals(int templateId, int? skinId) =>
            TemplateId == templateId &&
            SkinId == skinId;
        /// <summary>
        /// The IEquatable overload below calls this, so both comparers use the same two-field test.
        /// </summary>
        public bool Equals(ValiantSkinDeterminer x, ValiantSkinDeterminer y) =>
            x.TemplateId == y.TemplateId &&
            x.SkinId == y.SkinId;
        public bool Equals(ValiantSkinDeterminer other) => Equals(this, other);
        public int GetHashCode(ValiantSkinDeterminer obj) => obj.GetHashCode();
    }
}
