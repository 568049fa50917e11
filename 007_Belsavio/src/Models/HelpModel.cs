/*
 * Serves help content from the loaded masters: groups and their items, help bodies by id or by
 * key, and keyword search. At login it builds a key-to-id map from every help master, and keyed
 * lookups pass through that map to the id lookup. Keyword search returns only helps whose ids
 * appear in some help group item. That id set is built lazily on first use and dropped whenever
 * masters reload, so the next search rebuilds it.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Models
{
    /// <summary>
    /// ヘルプモデル
    /// 
    /// @ingroup GameModel
    /// </summary>
    public class HelpModel : ChildModelBase
    {
        /// <summary>
        /// Filled in OnLoggedIn, so before login it is empty and GetHelp(string) returns null for
        /// every key.
        /// </summary>
        Dictionary<string, int> _keyToIntCache = new Dictionary<string, int>();
        HashSet<int> _availableHelpMasterIds;
        HashSet<int> AvailableHelpMasterIds
        {
            get
            {
                // Gathers the MasterIds of every item in every help group; the result is kept
                // until the MasterReloaded subscription clears it.
                return _availableHelpMasterIds ?? (_availableHelpMasterIds =
                    new HashSet<int>(Parent.Masters.HelpGroups.SelectMany(y => y.Items.SelectMany(z => z.MasterIds)).Distinct()));
            }
        }

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // ToDictionary throws if two help masters share the same key.
            _keyToIntCache = Parent.Masters.Helps.ToDictionary(help => help.Key, help => help.Id);
            Disposables.Add(Parent.Login.MasterReloaded.Subscribe(_ =>
            {
                _availableHelpMasterIds = null;
            }));
        }

        /// <summary>
        /// ヘルプグループの取得
        /// </summary>
        public IEnumerable<HelpGroupMaster> GetGroups => Parent.Masters.HelpGroups;
        /// <summary>
        /// ヘルプグループの取得
        /// </summary>
        /// <param name="id">ヘルプグループID</param>
        public HelpGroupMaster GetGroup(int id) => Parent.Masters.GetHelpGroup(id);
        /// <summary>
        /// ヘルプグループ内の項目の取得
        /// </summary>
        /// <param name="id">ヘルプグループID</param>
        public IEnumerable<HelpGroupMasterItem> GetSubGroups(int id) => GetGroup(id).Items;
        /// <summary>
        /// ヘルプ本文の取得
        /// </summary>
        /// <param name="ids">ヘルプID</param>
        public IEnumerable<HelpMaster> GetHelps(IEnumerable<int> ids) => ids.Select(id => GetHelp(id));
        /// <summary>
        /// キーワードを含むヘルプ本文の取得
        /// </summary>
        /// <param name="keyword">キーワード</param>
        public IEnumerable<HelpMaster> GetHelps(string keyword)
        {
            // A null or empty keyword yields no results instead of matching every help.
            if (string.IsNullOrEmpty(keyword)) return Enumerable.Empty<HelpMaster>();
            // String.Contains is ordinal, so the keyword must match the title or a header item's
            // text exactly, including case.
            var keywordContaind = Parent.Masters.Helps.Where(x =>
                x.Title.Contains(keyword) ||
                x.Items.OfType<DocumentItemHeader>().Any(y => y.Text.Contains(keyword)));
            if (!keywordContaind.Any()) return Enumerable.Empty<HelpMaster>();
            // The result stays deferred, so the keyword match and the group-id check run again
            // each time the caller enumerates it.
            return keywordContaind.Where(x => AvailableHelpMasterIds.Contains(x.Id));
        }
        /// <summary>
        /// ヘルプ本文の取得
        /// </summary>
        /// <param name="id">ヘルプID</param>
        public HelpMaster GetHelp(int id) => Parent.Masters.GetHelp(id);
        /// <summary>
        /// ヘルプ本文の取得
        /// </summary>
        /// <param name="key">ヘルプKey</param>
        public HelpMaster GetHelp(string key)
        {
            if (!_keyToIntCache.ContainsKey(key)) return null;
            return GetHelp(_keyToIntCache[key]);
        }
    }
}
