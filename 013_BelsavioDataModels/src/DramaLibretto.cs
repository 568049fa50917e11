/*
 * Holds one drama script entry: a memo, a label, a list of actions, a talking actor and an
 * optional must-play flag. Its field layout is registered with TypeRepository so serialization can
 * create instances and read or write them by field index, from 0 to 4. Of those fields, only the
 * nullable must_play flag at index 4 is handled by the Number accessors. DefaultNextLabel also
 * falls back to Label when Actions is null, as well as when it holds no selection. An injected
 * MasterRepository is stored and passed down to the actions.
 */
using System.Linq;

using WelneLio;
using WelneLio.Inventories;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ドラマの台本
    /// </summary>
    public class DramaLibretto : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// 次の台本へ
        /// </summary>
        /// <remarks>
        /// 最後の選択肢から、最初の次のラベルの候補を取得する。
        /// 選択肢が無い場合は、ここのラベルを指定する。
        /// </remarks>
        public string DefaultNextLabel => Actions?.OfType<DramaActionSelection>().LastOrDefault()?.SelectionItems.First().DestinationLabel ?? Label;

        public string Memo { get; set; }

        public string Label { get; set; }

        public DramaAction[] Actions { get; set; }

        public DramaTalk TalkActor { get; set; }

        public bool? MustPlay { get; set; }

        public DramaLibretto()
        {
        }

        public DramaLibretto(string memo, string label, DramaAction[] actions, DramaTalk talkActor, bool? mustPlay)
        {
            Memo = memo;
            Label = label;
            Actions = actions;
            TalkActor = talkActor;
            MustPlay = mustPlay;
        }

        static DramaLibretto()
        {
            // Runs once, before the type is first used. The indexes given here must match the
            // cases in Get, Set, GetNumber and SetNumber. must_play is the only field whose last
            // flag is true, and it is also the only index the numeric accessors handle.
            TypeRepository.Register(typeof(DramaLibretto), new ComplexTypeInfo(typeof(DramaLibretto), new[]
            {
                new RecordFieldInfo(typeof(string), "memo", 0, false),
                new RecordFieldInfo(typeof(string), "label", 1, false),
                new RecordFieldInfo(typeof(DramaAction[]), "actions", 2, false),
                new RecordFieldInfo(typeof(DramaTalk), "talk_actor", 3, false),
                new RecordFieldInfo(typeof(bool?), "must_play", 4, true),
            }, -763299651, () => new DramaLibretto(), null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Memo;
                case 1: return Label;
                case 2: return Actions;
                case 3: return TalkActor;
                case 4: return MustPlay;
                // An unknown index returns null rather than throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The nullable bool is converted to Number. Any other index falls through to the
                // default Number.
                case 4: return (Number)MustPlay;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Memo = (string)value; break;
                case 1: Label = (string)value; break;
                case 2: Actions = (DramaAction[])value; break;
                case 3: TalkActor = (DramaTalk)value; break;
                // Unboxing a null gives a null MustPlay, and a value of the wrong type makes the
                // cast throw. An unknown index is ignored.
                case 4: MustPlay = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // The inverse of GetNumber, limited to index 4; every other index is ignored.
                case 4: MustPlay = (bool?)value; break;
            }
        }

        #endregion

        #region IDependent<MasterRepository>

        /// <summary>
        /// Set only through the IDependent injection below.
        /// </summary>
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository reaches the actions only if Actions is already assigned when this
            // runs. An array assigned afterwards does not receive it, so inject after the fields
            // are filled.
            if (Actions != null) Actions.SetRepository(repository);
        }
        #endregion
    }
}
