/*
 * Three ILevelParameter implementations put different progress sources into one shape. These
 * sources are a valiant's level experience, its friendship points for one template, and a VIP rank
 * worked out from points. CurrentLevelExp is the cumulative amount at which the current level
 * began, and NextExp is the amount needed for the next level (null at the cap). The valiant-based
 * classes read the valiant again on every access, while the VIP class computes its values once.
 * The extensions work out remaining amounts, a 0 to 1 progress value and item counts. They also
 * build parameters, deep-cloning the valiant first when a trial value is substituted.
 */
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantLevelParameter : ILevelParameter
    {
        Valiant _valiant;
        
        public ValiantLevelParameter(Valiant valiant)
        {
            _valiant = valiant;
        }
        
        public long CurrentLevelExp
        {
            get
            {
                // At LevelIndex 0 there is no earlier master, so the level starts at 0. Otherwise
                // the previous master's RequiredExp is the threshold; for example, LevelIndex 2
                // reads levelMasters[1].
                if (_valiant.Info.LevelIndex == 0) return 0;
                var levelMasters = _valiant.Master.LevelMasters;
                var currentLevelMaster = levelMasters[_valiant.Info.LevelIndex - 1];
                // If RequiredExp is null, .Value throws InvalidOperationException.
                return currentLevelMaster.RequiredExp!.Value;
            }
        }
        
        public long Exp => _valiant.Info.Exp;
        public int Level => _valiant.Info.Level;
        
        public int MaxLevel
        {
            get
            {
                // When GetMaxLevelFromWorldAge returns a value, it replaces the stored MaxLevel.
                if (_valiant.GetMaxLevelFromWorldAge() is {} level)
                    return level;
                return _valiant.Info.MaxLevel;
            }
        }
        
        public long? NextExp
        {
            get
            {
                // At or past the cap the result is null, and GetExpProgress reports that as full.
                if (MaxLevel <= Level) return default;
                var currentLevelMaster = _valiant.CurrentLevelMaster;
                return currentLevelMaster.RequiredExp;
            }
        }
        
        public long MaxLevelExp
        {
            get
            {
                var levelMasters = _valiant.Master.LevelMasters;
                // For example, MaxLevel 50 reads levelMasters[48]; MaxLevel must be at least 2 or
                // the index is negative.
                var maxLevelMaster = levelMasters[MaxLevel - 2]; // -1 だと現在Levelの前ステータス、+1 だと次Levelのステータスだから-2。全部で差分３かかる
                return maxLevelMaster.RequiredExp!.Value;
            }
        }
        
    }
    
    public class ValiantFriendshipPointLevelParameter : ILevelParameter
    {
        Valiant _valiant;
        int _templateId;
        
        /// <summary>
        /// A null templateId means the valiant's own template.
        /// </summary>
        public ValiantFriendshipPointLevelParameter(Valiant valiant, int? templateId = default)
        {
            _valiant = valiant;
            _templateId = templateId ?? valiant.Info.TemplateId;
        }
        
        public long Exp => _valiant.GetFriendshipPoint(_templateId);
        public int Level => _valiant.GetFriendshipPointLevel(_templateId);
        public int MaxLevel => _valiant.GetFriendshipPointMaxLevel(_templateId);
        public long? NextExp => _valiant.GetFriendshipPointNextPoint(_templateId);
        
        public long CurrentLevelExp
        {
            get
            {
                var fpLevelIndex = _valiant.GetFriendshipPointLevelIndex(_templateId);
                // This follows the same rule as the level case: index 0 starts at 0, and otherwise
                // the previous template master's RequiredPoint is used.
                if (fpLevelIndex == 0) return 0;
                var templateMaster = _valiant.Info.GetTemplateMaster(_templateId);
                var levelMasters = templateMaster.LevelMasters;
                var currentLevelMaster = levelMasters[fpLevelIndex - 1];
                return currentLevelMaster.RequiredPoint!.Value;
            }
        }
        
        public long MaxLevelExp => _valiant.GetFriendshipPointForMaxLevel(_templateId);
        
    }
    
    public class VipRankParameter : ILevelParameter
    {
        /// <summary>
        /// All values are fixed here, so later changes to the VIP point are not reflected.
        /// </summary>
        public VipRankParameter(MasterRepository masterRepository, long vipPoint)
        {
            var vipRankMasters = masterRepository.VipRanks;
            
            Exp = vipPoint; // Curr。現在のVipPointを引数として受け取る
            
            var max = vipRankMasters.GetMaxRankMaster();
            MaxLevel = max.Rank;
            // The requirement stored on the master before the top rank is the total needed to
            // reach the top rank.
            MaxLevelExp = max.PreviousMaster!.RequiredVipPoint!.Value;
            
            var m = masterRepository.GetVipRankMasterFromPoint(vipPoint);
            Level = m.Rank;
            
            var prevRankMaster = m.PreviousMaster;
            if (prevRankMaster is not null)
                CurrentLevelExp = prevRankMaster.RequiredVipPoint!.Value; // ひとつ前の RequiredVipPoint
            else
                CurrentLevelExp = 0; // 最初のランクでは PreviousMaster が null であり、 RequiredVipPoint を取得できない。なので別途処理を追加しておく
            
            NextExp = m.RequiredVipPoint; // 次の Rank の RequiredVipPoint
        }
        
        public long CurrentLevelExp { get; private set; }
        public long Exp { get; private set; }
        public int Level { get; private set; }
        public int MaxLevel { get; private set; }
        public long MaxLevelExp { get; private set; }
        public long? NextExp { get; private set; }
    }
    
    public static class LevelParameterExtensions
    {
        
        /// <summary>
        /// Returns 0 when there is no next level.
        /// </summary>
        public static long GetExpToNext(this ILevelParameter levelParameter) => levelParameter.NextExp.HasValue ? levelParameter.NextExp!.Value - levelParameter.Exp : 0;
        
        /// <summary>
        /// The result can be negative when Exp is above MaxLevelExp;
        /// GetPointAcquisitionItemUsableQuantity treats that as nothing to add.
        /// </summary>
        public static long GetExpToMax(this ILevelParameter levelParameter) => levelParameter.MaxLevelExp - levelParameter.Exp;
        
        public static float GetExpProgress(this ILevelParameter levelParameter)
        {
            if (levelParameter is null)
                return 0;
            
            if (!levelParameter.NextExp.HasValue)
                return 1; // 最大レベルに達している場合
            
            if (levelParameter.Exp == 0)
                return 0; // 経験値 0 の場合は 0 を返す
            
            // For example, CurrentLevelExp 100, NextExp 300 and Exp 200 give 100 / 200 = 0.5.
            var mx = levelParameter.NextExp!.Value - levelParameter.CurrentLevelExp; // - levelParameter.CurrentLevelExp は最大経験値の設定が 0 始まりではないことへ対応
            var mn = levelParameter.Exp - levelParameter.CurrentLevelExp;
            
            return (float)mn / mx; // 経験値ゲージ制御は progress : float をもちいて 0f ~ 1f で呼び出しします。
        }
        
        public static ILevelParameter CreateLevelParameter(this Valiant valiant)
        {
            return new ValiantLevelParameter(valiant);
        }
        
        public static ILevelParameter CreateLevelParameter(this Valiant valiant, long exp)
        {
            // The clone keeps the caller's valiant unchanged while a trial exp value is shown.
            var copy = Valiant.DeepClone(valiant);
            copy.Info.Exp = exp;
            return new ValiantLevelParameter(copy);
        }
        
        public static ILevelParameter CreateFriendshipPointLevelParameter(this Valiant valiant, int? templateId = default)
        {
            return new ValiantFriendshipPointLevelParameter(valiant, templateId);
        }
        
        public static ILevelParameter CreateFriendshipPointLevelParameterByPoint(this Valiant valiant, long point, int? templateId = default)
        {
            var copy = Valiant.DeepClone(valiant);
            // First throws InvalidOperationException if no friendship point matches the template
            // id.
            var friendshipPoint = copy.FriendshipPoints.First(x => x.Id == (templateId ?? valiant.Info.TemplateId));
            friendshipPoint.Point = point;
            return new ValiantFriendshipPointLevelParameter(copy, templateId);
        }
        
        public static long GetPointAcquisitionItemUsableQuantity(this ILevelParameter levelParameter, long addedValue)
        {
            var giveExp = levelParameter.GetExpToMax();
            if (giveExp <= 0) return 0; // 餌にあげる必要が無い場合は 0 を返す
            // Rounds up; for example, giveExp 250 with addedValue 100 gives (250 + 99) / 100 = 3
            // items. An addedValue of zero throws DivideByZeroException.
            var useQuantity = (giveExp + addedValue - 1) / addedValue;
            return useQuantity;
        }
        
    }
}
