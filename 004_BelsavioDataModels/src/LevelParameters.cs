/*
 * Three ILevelParameter implementations give the same level view: current exp, level, and the exp
 * thresholds for the current, next and maximum level. They cover a valiant's exp, a valiant's
 * friendship points per template, and a VIP rank. The valiant-based ones read from the valiant on
 * every access, while VipRankParameter computes everything once in its constructor. The extensions
 * derive the remaining exp and the progress, and the factories that take an exp or point value
 * write it to the result of Valiant.DeepClone, not to the valiant passed in.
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
                // This is the exp at which the current level began: 0 at the first level,
                // otherwise the RequiredExp of the previous level's master. For example,
                // LevelIndex 2 reads LevelMasters[1]. That RequiredExp must have a value.
                if (_valiant.Info.LevelIndex == 0) return 0;
                var previousMaster = _valiant.Master.LevelMasters[_valiant.Info.LevelIndex-1];
                return previousMaster.RequiredExp.Value;
            }
        }

        public long Exp => _valiant.Info.Exp;

        public int Level => _valiant.Info.Level;

        public int MaxLevel => _valiant.Info.MaxLevel;

        /// <summary>
        /// Null at the maximum level. GetExpToNext then returns 0 and GetExpProgress returns 1.
        /// </summary>
        public long? NextExp => _valiant.Info.IsMaxLevel ? (long?)null : _valiant.CurrentLevelMaster.RequiredExp;

        /// <summary>
        /// Reads the second-to-last level master, so LevelMasters needs at least two entries.
        /// </summary>
        public long MaxLevelExp => _valiant.Master.LevelMasters[_valiant.Master.LevelMasters.Length - 2].RequiredExp.Value;
    }

    public class ValiantFriendshipPointLevelParameter : ILevelParameter
    {
        Valiant _valiant;
        int _templateId;

        public ValiantFriendshipPointLevelParameter(Valiant valiant, int? templateId = null)
        {
            _valiant = valiant;
            // A null templateId falls back to the valiant's own template.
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
                var index = _valiant.GetFriendshipPointLevelIndex(_templateId);
                if (index == 0) return 0;

                var templete = _valiant.Info.GetTemplateMaster(_templateId);
                var currentMaster = templete.LevelMasters[index - 1];
                return currentMaster.RequiredPoint.Value;
            }
        }

        public long MaxLevelExp => _valiant.GetFriendshipPointForMaxLevel(_templateId);
    }

    public class VipRankParameter : ILevelParameter
    {
        public VipRankParameter(MasterRepository masterRepository, long vipPoint)
        {
            var length = masterRepository.VipRanks;

            Exp = vipPoint;

            // These values are a snapshot; a later change to the point total needs a new instance.
            var maxRankMaster = length.GetMaxRankMaster();
            MaxLevel = maxRankMaster.Rank;
            MaxLevelExp = maxRankMaster.PreviousMaster.RequiredVipPoint.Value;

            var currentMaster = masterRepository.GetVipRankMasterFromPoint(vipPoint);
            // 0 when the current rank has no previous master.
            CurrentLevelExp = currentMaster.PreviousMaster?.RequiredVipPoint.Value ?? 0;
            Level = currentMaster.Rank;
            NextExp = currentMaster.RequiredVipPoint;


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
        /// 次のレベル達成までに必要なポイント
        /// </summary>
        public static long GetExpToNext(this ILevelParameter levelParameter) => levelParameter.NextExp.HasValue ? levelParameter.NextExp.Value - levelParameter.Exp : 0;

        /// <summary>
        /// 最大レベルに到達するのに必要なポイント。
        /// </summary>
        public static long GetExpToMax(this ILevelParameter levelParameter) => levelParameter.MaxLevelExp - levelParameter.Exp;

        /// <summary>
        /// 次のレベルまでのリニアでの進捗状況 (0...1)
        /// </summary>
        public static float GetExpProgress(this ILevelParameter levelParameter)
        {
            if (levelParameter == null) return 0;

            if (!levelParameter.NextExp.HasValue) return 1;
            if (levelParameter.Exp == 0) return 0;

            // This is the progress within the current level. Example: thresholds of 100 and 300
            // with an exp of 250 give 150 / 200 = 0.75.
            long range = levelParameter.NextExp.Value - levelParameter.CurrentLevelExp;
            long value = levelParameter.Exp - levelParameter.CurrentLevelExp;

            return (float)value / (float)range;
        }


        public static ILevelParameter CreateLevelParameter(this Valiant valiant)
        {
            return new ValiantLevelParameter(valiant);
        }

        public static ILevelParameter CreateLevelParameter(this Valiant valiant, long exp)
        {
            // Exp is set on the DeepClone result, so the Info of the valiant passed in is not
            // written.
            var deep = Valiant.DeepClone(valiant);
            deep.Info.Exp = exp;
            return new ValiantLevelParameter(deep);
        }

        public static ILevelParameter CreateFriendshipPointLevelParameter(this Valiant valiant, int? templateId = null)
        {
            return new ValiantFriendshipPointLevelParameter(valiant, templateId);
        }

        public static ILevelParameter CreateFriendshipPointLevelParameterByPoint(this Valiant valiant, long point, int? templateId = null)
        {
            var deep = Valiant.DeepClone(valiant);
            // First throws InvalidOperationException when there is no friendship entry for the
            // template. templateId is passed on still nullable, and the constructor resolves it
            // again.
            var friendship = deep.FriendshipPoints.First(x => x.Id == (templateId ?? valiant.Info.TemplateId));
            friendship.Point = point;
            return new ValiantFriendshipPointLevelParameter(deep, templateId);
        }

        /// <summary>
        /// あとpointがaddedValueいくつぶんか(アイテムを消費したい場合に所要する個数)
        /// </summary>
        public static long GetPointAcquisitionItemUsableQuantity(this ILevelParameter levelParameter, long addedValue)
        {
            // Example: 250 points left with an addedValue of 100 give (250 + 99) / 100 = 3 items.
            // At or past the maximum the result is 0.
            var diff = levelParameter.GetExpToMax(); 
            if (diff <= 0) return 0;

            // 切り上げ計算式
            return (diff + addedValue - 1) / addedValue;
        }
    }
}
