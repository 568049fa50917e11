/*
 * Represents the administration action that dissolves an alliance; it carries no data beyond its
 * Discriminator. It still registers with TypeRepository and implements both accessor interfaces,
 * so generic record code can treat it like the other actions, but every accessor call reaches the
 * default branch.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Dissolve alliance.
    /// </summary>
    public class AllianceAdministrationDissolve : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.Dissolve;

        static AllianceAdministrationDissolve() {
            // The empty field array leaves the repository nothing to read or write. Since no
            // constructor is declared, the factory uses the implicit parameterless one.
            TypeRepository.Register(typeof(AllianceAdministrationDissolve), new MergedChildTypeInfo(typeof(AllianceAdministrationDissolve), new RecordFieldInfo[0], 505177698, () => new AllianceAdministrationDissolve(), 2048, null));
        }

        /// <summary>
        /// With no fields, every index returns null, and the Set methods below discard whatever
        /// they receive.
        /// </summary>
        object IRecordAccessor.Get(int index){
            switch (index) {
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            default:
                break;
            }
        }
    }
}
