/*
 * Wraps another ability repository and exposes only the abilities whose code passes a predicate,
 * while sharing its master repository. The filtered dictionary is built lazily on the first read
 * of Abilities.
 */
using System;
using WelneLio.Inventories;
using System.Linq;

namespace Belsavio.DataModels
{
    public struct FilteredAbilityRepository : IAbilityRepository
    {
        private readonly IAbilityRepository _repository;
        private readonly Func<AbilityCode, bool> _predicate;
        
        private IndexedDictionary _abilities;
        public IndexedDictionary Abilities
        {
            get
            {
                // The cache lives in whichever struct copy runs the getter, so copies made before
                // the first read each build their own dictionary.
                if (_abilities.IsNull)
                {
                    // Lambdas inside a struct cannot capture this, so the predicate is copied to a
                    // local first.
                    var predicate = _predicate;
                    _abilities = new IndexedDictionary(_repository.Abilities.Items.Where(x => predicate(x.Index)));
                }
                return _abilities;
            }
        }

        public MasterRepository MasterRepository => _repository.MasterRepository;

        public FilteredAbilityRepository(IAbilityRepository repository, Func<AbilityCode, bool> predicate)
        {
            _repository = repository;
            _predicate = predicate;
            // A struct constructor must assign every field; the default dictionary reports IsNull,
            // which triggers the lazy build.
            _abilities = default(IndexedDictionary);
        }
    }
}
