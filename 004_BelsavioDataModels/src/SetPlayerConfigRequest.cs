/*
 * Request record wrapping a PlayerConfig. The constructor stores a DeepClone of the given config,
 * the static constructor registers field "config" at index 0 with TypeRepository, and Get and Set
 * read and write it by index for the generic record layer.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SetPlayerConfigRequest : IRecordAccessor
    {
        public PlayerConfig Config { get; set; }
        public SetPlayerConfigRequest()
        {
        }

        public SetPlayerConfigRequest(PlayerConfig config)
        {
            // A null config leaves Config null instead of calling DeepClone on it.
            if (config != null) {Config = config.DeepClone();}
        }
        
        public SetPlayerConfigRequest (SetPlayerConfigRequest x) : this(x.Config)
        {
        }


        static SetPlayerConfigRequest()
        {
            TypeRepository.Register(typeof(SetPlayerConfigRequest), new ComplexTypeInfo(typeof(SetPlayerConfigRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(PlayerConfig), "config", 0),
            }, -1413020378, New, null));
        }
        
        static SetPlayerConfigRequest New()
        {
            return new SetPlayerConfigRequest();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Config;
                default: break;
            }
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Stores the object as given, without the DeepClone the constructor applies. A
                // value that is not a PlayerConfig throws InvalidCastException.
                case 0: Config = (PlayerConfig)value; break;
                default: break;
            }
        }
    }
} // Belsavio.DataModels
