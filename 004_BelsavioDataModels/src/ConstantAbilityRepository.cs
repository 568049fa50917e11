// This file is read-only. Don't overwrite.
using System.Linq;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 常時アビリティのリポジトリ
    /// </summary>
    public struct ConstantAbilityRepository : IAbilityRepository
    {
        /// <summary>
        /// Wrapped repository; Abilities filters its abilities and MasterRepository forwards to it.
        /// </summary>
        IAbilityRepository _repository;
        IndexedDictionary _abilities;
        public IndexedDictionary Abilities
        {
            get
            {
                // The filtered set is built on first read: only items whose Index.IsConstant is
                // true are kept. Because this is a struct, the cached result stays only in the
                // copy whose getter ran.
                if (_abilities.IsNull)
                {
                    var query = _repository.Abilities.Items.Where(x => x.Index.IsConstant);
                    _abilities = new IndexedDictionary(query);
                }
                return _abilities;
            }
        }

        public MasterRepository MasterRepository => _repository.MasterRepository;

        /// <summary>
        /// Cache starts as a new IndexedDictionary, so the getter builds the filtered set on its
        /// first IsNull check.
        /// </summary>
        internal ConstantAbilityRepository(IAbilityRepository repository)
        {
            _repository = repository;
            _abilities = new IndexedDictionary();
        }

    }
}
