/*
 * Models a hero-upgrade quest-completion condition with one int level, reachable by property or by
 * field index 0. The static constructor registers the field table and a no-argument factory with
 * TypeRepository. Generic code then reads and writes the level through the Get/Set and
 * GetNumber/SetNumber switches.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionUpgradeHero : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// The same enum member is returned for every instance of this class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeHero;

        /// <summary>levelプロパティ</summary>
        public int Level { get; set; }

        /// <summary>
        /// The registered factory relies on this; Level starts at 0.
        /// </summary>
        public QuestCompletionUpgradeHero()
        {
        }
        public QuestCompletionUpgradeHero(int level)
        {
            this.Level = level;
        }

        /// <summary>
        /// Runs once, on first use of the type. Field entry 0 here pairs with case 0 below.
        /// </summary>
        static QuestCompletionUpgradeHero()
        {
            TypeRepository.Register(typeof(QuestCompletionUpgradeHero), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeHero), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "level", 0, true), // Level
            }, -523587860, () => new QuestCompletionUpgradeHero(), 4, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.Level;
            // Unknown index reads as null.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.Level;
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // The value must be a boxed int; a boxed long throws even when it holds a small
            // number.
            case 0: this.Level = (int)value; break;
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.Level = (int)value; break;
            // Unmapped indexes are ignored.
            default: break;
            }
        }

        #endregion
    }
}
