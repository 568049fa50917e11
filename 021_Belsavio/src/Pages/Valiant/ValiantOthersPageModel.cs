/*
 * Builds the model for another user's valiant page from the user and hero stored on the group
 * model. For a non-NPC user, the constructor fills EquipmentContents from the hero's own slots,
 * and LoadAsync does nothing. For an NPC user, EquipmentContents stays null until LoadAsync
 * fetches the equipment from the server. That path builds ValiantEquipmentContentModel with the
 * group model as well.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using DataModels = Belsavio.DataModels;
using Models = Belsavio.Models;
using WelneLio.ComponentModel;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// ヴァリアント 他者ヴァリアントページモデルです。
    /// </summary>
    public class ValiantOthersPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// ヴァリアントグループモデル。
        /// </summary>
        public ValiantGroupModel _groupModel;

        /// <summary>
        /// 表示対象ヴァリアント。
        /// </summary>
        private DataModels.IValiant _valiant;
        
        /// <summary>
        /// エクイップメントコンテンツ郡。
        /// </summary>
        private ValiantEquipmentContentModel[] _equipmentContents;

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="groupModel">ヴァリアントグループモデル。</param>
        public ValiantOthersPageModel(ValiantGroupModel groupModel)
        {
            _groupModel = groupModel;
            User = _groupModel.OtherUser;
            Valiant = _groupModel.OtherUserHero;

            // NPC ユーザーの場合は、装備品情報を取得しない
            if (User.IsNpc)
            {
                // For NPCs EquipmentContents is left null here; LoadAsync fills it.
                return;
            }

            // ToArray runs the lazy iterator once, so the property holds a fixed array that raises
            // one change notification.
            EquipmentContents = ToEquipmentContentModels(Valiant.GetSlots()).ToArray();
        }

        /// <summary>
        /// ユーザ情報を取得します。
        /// </summary>
        public DataModels.IUser User { get; private set; }

        /// <summary>
        /// 対象ヴァリアント。
        /// </summary>
        public DataModels.IValiant Valiant
        {
            get => _valiant;
            private set => SetProperty(ref _valiant, value, "Valiant");
        }

        /// <summary>
        /// 装備種別を取得します。
        /// </summary>
        public ValiantEquipmentContentModel[] EquipmentContents
        {
            get => _equipmentContents;
            private set => SetProperty(ref _equipmentContents, value, "EquipmentContents");
        }

        /// <summary>
        /// 装備種別に変換します。
        /// </summary>
        /// <param name="slots">スロット。</param>
        /// <returns>装備種別。</returns>
        private IEnumerable<ValiantEquipmentContentModel> ToEquipmentContentModels(IEnumerable<DataModels.EquipmentSlot> slots)
        {
            foreach (var slot in slots)
            {
                yield return new ValiantEquipmentContentModel(slot);
            }
        }

        /// <summary>
        /// 処理を開始します。
        /// </summary>
        public Task LoadAsync()
        {
            // NPCユーザー以外は何もしない
            if (!User.IsNpc)
            {
                // Non-NPC equipment was already built in the constructor.
                return Task.CompletedTask;
            }

            // The cast assumes every user with IsNpc is a DataModels.NpcUser and throws
            // InvalidCastException otherwise.
            var npcUser = (DataModels.NpcUser)User;
            // EquipmentContents is assigned only on success, which raises its change notification
            // through SetProperty.
            return _groupModel.ValiantModel.GetNpcEmpireValiantEquipmentsAsync(npcUser.Id)
                .OnSuccess(result => EquipmentContents = result.Select(slot => new ValiantEquipmentContentModel(slot, _groupModel)).ToArray());
        }
    }
}
