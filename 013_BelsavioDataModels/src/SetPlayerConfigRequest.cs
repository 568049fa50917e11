/*
 * Wraps a PlayerConfig as a one-field record for the serialization layer. The static constructor
 * registers field 0 as non-numeric, so only the object accessors map index 0 to Config, while the
 * number accessors have empty switches. Unknown indices read as null and are ignored on write.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct SetPlayerConfigRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public PlayerConfig Config { get; set; }

        public SetPlayerConfigRequest(PlayerConfig config)
        {
            Config = config;
        }

        static SetPlayerConfigRequest()
        {
            TypeRepository.Register(typeof(SetPlayerConfigRequest), new ComplexTypeInfo(typeof(SetPlayerConfigRequest), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(PlayerConfig), "config", 0, false)
            }, 378336149, () => new SetPlayerConfigRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Config;
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// The value must be of type PlayerConfig, since the cast throws InvalidCastException for
        /// any other type.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Config = (PlayerConfig)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            }
        }
    }
}
