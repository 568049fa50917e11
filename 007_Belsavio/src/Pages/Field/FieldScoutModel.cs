/*
 * Supplies the scout part of a field detail dialog. It reports whether the city can scout, the
 * scout cost and whether current resources cover it, the target's validation, and the travel time.
 * It then sends the scout through the parent dialog's model. A null scoutable field means there is
 * no target: RequiredTime stays zero, the cost check returns false, and validation returns None.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// 偵察モデルです。
    /// </summary>
    public class FieldScoutModel
    {
        #region フィールド

        FieldDetailDialogModel _parent;
        IFieldScoutable _field;

        #endregion

        #region プロパティ
        
        ///<summary>偵察能力を保持しているかどうかを取得します。</summary>
        public bool HasScoutAbility => _parent.Model.Parent.Repository.CityAbility.HasScoutAbility;

        ///<summary>攻城部隊レポジトリを取得します。</summary>
        OffenseSoldierRepository OffenseSoldierRepository
            => _parent.Model.Parent.Repository.OffenseSoldierRepository;

        #endregion

        #region コンストラクタ

        internal FieldScoutModel(FieldDetailDialogModel parent, IFieldScoutable field)
        {
            _parent = parent;
            _field = field;

            if (field != null)
            {
                PositionIndex from = _parent.PlayerCityPosition.AsIndex();
                PositionIndex to = field.Position;
                double averageSpeed = _parent.SmallMasterOperation.ScoutSpeed;

                // Travel time is that of a one-way Go march from the player's city to the target,
                // at the scout speed taken from master data.
                RequiredTime = OffenseSoldierRepository.GetRequiredTime(from, to, averageSpeed, MarchType.Go);
            }
        }

        #endregion

        #region メソッド

        ///<summary>偵察コストが足りているかどうかを取得します。</summary>
        public bool HasEnoughCost
        {
            get
            {
                if (_field == null)
                    return false;

                return _parent.Current.HasEnough(_field.ScoutCost);
            }
        }

        public FieldDetailScoutProperTargetValidation ValidateScout()
            => _field?.Validate() ?? FieldDetailScoutProperTargetValidation.None;

        ///<summary>偵察コストを取得します。</summary>
        public ParameterIndexedValue ScoutCost => _field.ScoutCost;

        ///<summary>行路時間を取得します。</summary>
        public TimeSpan RequiredTime { get; }

        ///<summary>偵察します。</summary>
        public Task<JobMarch> ScoutAsync() => _parent.Model.ScoutAsync(_parent.Position);

        #endregion
    }
}
