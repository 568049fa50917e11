/*
 * Presents a subset of another ability repository, building the filtered ability dictionary lazily
 * on the first read of Abilities.
 */
using System;
using System.Linq;

namespace Belsavio.DataModels {
	/// <summary>
	/// 技能コレクションに対して、<see cref="AbilityCode"/>でフィルタした結果を得ます。
	/// </summary>
	/// <remarks>このクラスは値型です。</remarks>
	public struct FilteredAbilityRepository :IAbilityRepository {
		private readonly IAbilityRepository _repository;
		private readonly Func<AbilityCode, bool> _predicate;
		private IndexedDictionary _abilities;
		public IndexedDictionary Abilities { get {
			if (_abilities.IsNull) {
				// A struct's lambda cannot capture this, so a copy is captured. Being a value
				// type, the cache lands only in the instance read, and copies made before that
				// rebuild their own.
				var @this = this;
				var inventories = _repository.Abilities.Items.Where(x => @this._predicate(x.Index));
				_abilities = new IndexedDictionary(inventories);
			}
			return _abilities;
		} }
		public MasterRepository MasterRepository { get {return _repository.MasterRepository;} }
		public FilteredAbilityRepository(IAbilityRepository repository, Func<AbilityCode, bool> predicate) { _repository = repository; _predicate = predicate; _abilities = default(IndexedDictionary); }
	}
}
