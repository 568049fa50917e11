/*
 * Holds a sync result made of two arrays, field details and job marches, and registers its shape
 * with TypeRepository so that generic code can create it through New and read or write each array
 * by index through IRecordAccessor. Repositories arrive through the two IDependent interfaces;
 * each is stored and then passed on to whichever arrays are already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.Field.DataModels
{
    /// <summary>
    /// Backed by int, so ClientMoved is 0 and ObjectChanged is 1.
    /// </summary>
    public enum UpdateReason : int
    {
        ClientMoved,
        ObjectChanged
    }
    
    public class FieldSyncResult : IDependent<Belsavio.DataModels.MasterRepository>, IDependent<Belsavio.DataModels.SyncRepository>, IRecordAccessor
    {
        protected Belsavio.DataModels.MasterRepository  _masters;
        protected Belsavio.DataModels.SyncRepository  _inventories;
        /// <summary>
        /// Arrays assigned through the property setters after this call do not receive the
        /// repository, so set the arrays first and the repositories afterwards.
        /// </summary>
        void IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            if (Immovables != null)
                Immovables.SetRepository(repository);
            if (Movables != null)
                Movables.SetRepository(repository);
        }
        void IDependent<Belsavio.DataModels.SyncRepository>.SetRepository(Belsavio.DataModels.SyncRepository repository)
        {
            _inventories = repository;
            if (Immovables != null)
                Immovables.SetRepository(repository);
            if (Movables != null)
                Movables.SetRepository(repository);
        }
        public Belsavio.DataModels.FieldDetail[] Immovables { get; set; }
        public Belsavio.DataModels.JobMarch[] Movables { get; set; }
        
        public FieldSyncResult()
        {
        }
        
        /// <param name="immovables">The immovables.</param>
        /// <param name="movables">The movables.</param>
        public FieldSyncResult(IEnumerable<Belsavio.DataModels.FieldDetail> immovables, IEnumerable<Belsavio.DataModels.JobMarch> movables) 
        {
            // A null argument leaves that property null rather than empty. Each element is
            // deep-cloned, so the new object shares no elements with the source.
            if (immovables != null)
                this.Immovables = immovables.Select(g => g.DeepClone()).ToArray();
            if (movables != null)
                this.Movables = movables.Select(g => g.DeepClone()).ToArray();
        }
    
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="x">Object to base initial values on.</param>
        public FieldSyncResult(FieldSyncResult x): this(x.Immovables, x.Movables) 
        {
        }
        
        #region Type Support
        static FieldSyncResult()
        {
            // The indexes 0 and 1 given here must stay in step with the cases in Get and Set
            // below.
            TypeRepository.Register(typeof(FieldSyncResult), new ComplexTypeInfo(typeof(FieldSyncResult),  new[]
            {
                new RecordFieldInfo(  typeof(Belsavio.DataModels.FieldDetail[]), "immovables", 0),
                new RecordFieldInfo(  typeof(Belsavio.DataModels.JobMarch[]), "movables", 1),
            }, -976613342, New, null));
        }
        private static object New()
        {
            return new FieldSyncResult();
        }
        

        object IRecordAccessor.Get(int index)
        {
            switch( index )
            {
                case 0: { return Immovables; }
                case 1: { return Movables; }
                // An unknown index yields null; Set likewise ignores one.
                default: { return null; }
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch( index )
            {
                // A value of another type throws InvalidCastException, while null is accepted and
                // clears the array.
                case 0: { Immovables = (Belsavio.DataModels.FieldDetail[])value; break; }
                case 1: { Movables = (Belsavio.DataModels.JobMarch[])value; break; }
            }
        }
        #endregion
    }
}
