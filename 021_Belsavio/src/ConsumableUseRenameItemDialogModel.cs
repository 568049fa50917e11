/*
 * Holds the state of the rename dialog: the previous name, checked together with the name stored
 * in the rename option, and a setter that writes the typed name into that option.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using System.Collections.Generic;

namespace Belsavio
{
    public class ConsumableUseRenameItemDialogModel : ConsumableUseSingleItemDialogModel
    {
        public enum ValidateResultType
        {
            Valid,
            Empty,
            Unchanged,
        }

        readonly string _oldName;

        public ConsumableUseRenameItemDialogModel(ConsumableUseModel vm, IEnumerable<ConsumableContentModelBase> items,
            ItemUseOption option, string oldName) :
            base(vm, items, option)
        {
            _oldName = oldName;
        }

        /// <summary>
        /// Reads the name from the Option property, not from the argument. Null or empty gives
        /// Empty; an exact, case-sensitive match with the old name gives Unchanged, so "ann" after
        /// "Ann" is Valid.
        /// </summary>
        public ValidateResultType Valitate(ItemUseOption option)
        {
            var name = ((ItemUseOptionUserRename) Option).Name;
            if (string.IsNullOrEmpty(name))
            {
                return ValidateResultType.Empty;
            }
            if (name == _oldName)
            {
                return ValidateResultType.Unchanged;
            }
            return ValidateResultType.Valid;
        }

        /// <summary>
        /// Option must be an ItemUseOptionUserRename; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public void SetNewName(string name)
        {
            ((ItemUseOptionUserRename) Option).Name = name;
        }
    }
}
