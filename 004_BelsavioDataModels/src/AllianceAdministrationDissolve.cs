/*
 * Represents an alliance administration with no data beyond its fixed Discriminator. The static
 * constructor registers an empty field list with TypeRepository as a child type, along with _New
 * and a per-subclass number, so Get and Set have no positions to serve.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationDissolve : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.Dissolve; } }

        #endregion

        #region Constructors

        public AllianceAdministrationDissolve()
        {
            // Do nothing
        }

        /// <summary>
        /// Nothing to copy, so it only chains to the parameterless constructor. x is never read, so
        /// even null passes.
        /// </summary>
        public AllianceAdministrationDissolve(AllianceAdministrationDissolve x)
            :
            this()
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationDissolve()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationDissolve),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationDissolve),
                                                                     new RecordFieldInfo[] {
                                                                     },
                                                                     -1218954805,
                                                                     _New,
                                                                     2048,
                                                                     null));
        }

        static AllianceAdministrationDissolve _New()
        {
            return new AllianceAdministrationDissolve();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            }
            // No case exists, so every position returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // With no cases, every call is a no-op and the value is discarded.
            switch (index)
            {
            }
        }

        #endregion
    }
}
