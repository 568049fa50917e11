/*
 * A field UI component that shows one marching job: it places itself at the soldier's position,
 * drives a march animation, and draws a trace image whose length, rotation, UV rect and alpha
 * follow the march line. New data arrives through SetData, which initializes and then applies
 * MarchLine and then MarchSoldier. Later changes to those two properties come through
 * SourcePropertyChanged. The block size and layer group are fetched once from the data bag. The
 * trace's angle and colour column are set once for each data item, at its first valid direction.
 * InitializeAfterCreate supplies the animation pool and the name cache.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    /// <summary>
    ///     このオブジェクトに直接接続する<see cref="Belsavio.Field.DataModels.JobObject" />型を使用するコンポーネント
    /// </summary>
    [DataContextType(typeof(global::Belsavio.Field.DataModels.JobObject))]
    public class FieldMovableObjectContent : CommonTangible, IComposite, IDataContextType, ICanvasRaycastFilter, IViewResult<int>, Belsavio.ResourceModel.IAudioConsumer
    {
        [SerializeField] private RawImage _traceImage;
        [SerializeField] private GameObject _marchContainer;
        [SerializeField] private UnityEngine.UI.Text _userNameText;
        /// <summary>
        /// x is the width of one UV column, a quarter of the texture. y scales trace lengths into
        /// UV units.
        /// </summary>
        private static readonly Vector2 _uvOffset = new Vector2(0.25f, 0.5f);
        /// <summary>
        /// Distance over which the trace fades out. Zero means it has not yet been read from the
        /// data bag.
        /// </summary>
        private float _blockSize;
        private FieldLayerGroup _layerGroup;
        private bool _isEnemy;
        private FieldMarchAnimation _marchAnimation;
        private bool _isInitializedDirection;
        /// <summary>
        /// Built by SetImageRelationship; UpdateTraceImage then rewrites its height and y on every
        /// update.
        /// </summary>
        private Rect _traceImageUV;
        /// <summary>
        /// Set by SetImageAngle; lengths are divided by it before they become UV values.
        /// </summary>
        private float _uvScale = 1.0f;
        private Belsavio.ShortenedDisplayNameCache _shortenedDisplayNameCache;

        int IViewResult<int>.Result => ViewModel.Job.Id;

        Type IDataContextType.DataContextType => typeof(Belsavio.Field.DataModels.JobObject);

        protected override void AwakeInternal()
        {
            base.AwakeInternal();
            // The animation is created here, before any data or enable callback uses it.
            _marchAnimation = new FieldMarchAnimation(_marchContainer, this, _userNameText);
        }

        private void OnDataInitializing(Belsavio.Field.DataModels.JobObject data)
        {
            if (_blockSize == 0)
            {
                var matrix = this.GetDataBagValue<ConvertMatrix>();
                _blockSize = matrix.CellRadius.Y * 16;
            }

            if (_layerGroup == null)
            {
                _layerGroup = this.GetDataBagValue<FieldLayerGroup>();
                // The trace keeps its world position and moves to the trace layer. As the first
                // sibling it renders beneath the layer's other children.
                _traceImage.transform.SetParent(_layerGroup.TraceImageLayer, true);
                _traceImage.transform.SetAsFirstSibling();
            }

            _isEnemy = data.MarchSoldier.IsEnemy;
            // Resetting this makes the next valid direction reapply the angle and colour column
            // for the new data.
            _isInitializedDirection = false;

            // The cache exists only after InitializeAfterCreate; if data comes first,
            // InitializeAfterCreate sets the name instead.
            if (_shortenedDisplayNameCache != null)
            {
                SetNameText(
                    _shortenedDisplayNameCache,
                    data.Job.UserOutline
                );
            }
        }

        protected override void OnDataContextChanged()
        {
            // With no data, the animation is cleared and the trace is hidden.
            if (ViewModel == null)
            {
                _marchAnimation.Clear();
                if (_traceImage.gameObject.activeSelf)
                {
                    _traceImage.gameObject.SetActive(false);
                }
            }

            base.OnDataContextChanged();
        }

        public void InitializeAfterCreate(FieldMarchAnimationPool pool, Belsavio.ShortenedDisplayNameCache displayNameCache)
        {
            _marchAnimation.SetFieldMarchAnimationPool(pool);
            _shortenedDisplayNameCache = displayNameCache;
            if (ViewModel != null)
            {
                SetNameText(
                    displayNameCache,
                    ViewModel.Job.UserOutline
                );
            }
        }

        private void SetNameText(
            Belsavio.ShortenedDisplayNameCache displayNameCache,
            Belsavio.DataModels.IUser user
        )
        {
            var recordingSetting = this.GetDataBagValue<global::Belsavio.Pages.RecordingSetting>();
            // Recording mode blanks the user name.
            _userNameText.text = recordingSetting.IsRecordingMode ? string.Empty : displayNameCache.Get(user);
        }

        protected override void OnDisableInternal()
        {
            base.OnDisableInternal();
            _marchAnimation.Clear();
        }

        protected override void OnEnableInternal()
        {
            base.OnEnableInternal();
            //データが設定された後に有効化されるはずなのだが、ここで更新しないと動かない
            if (ViewModel != null)
            {
                _marchAnimation.Update(ViewModel.MarchSoldier);
            }
        }

        [BindingProperty("MarchLine")]
        public Belsavio.Field.DataModels.MarchLine MarchLine
        {
            set
            {
                // The trace position and alpha are updated only while the line is visible; a
                // hidden line keeps its old values.
                if (value.IsVisible)
                {
                    VertexToOrigin = value.VertexToOrigin;
                    MinDistance = value.MinDistance;
                }

                if (value.Soldier.IsLineVisible)
                {
                    UpdateTraceImage(value.Soldier);
                }

                if (_traceImage.gameObject.activeSelf != value.IsVisible)
                {
                    _traceImage.gameObject.SetActive(value.IsVisible);
                }
            }
        }

        [BindingProperty("MarchSoldier")]
        public Belsavio.Field.DataModels.MarchSoldier MarchSoldier
        {
            set
            {
                var isInRange = value.IsInRange;
                // Out-of-range soldiers are disabled and keep their last position.
                IsEnabled = isInRange;
                if (isInRange)
                {
                    var pos = value.Position;
                    // The field Y axis is negated to get the local Y.
                    var p = new Vector3(pos.X, -pos.Y, 0f);
                    transform.localPosition = p;
                }

                _marchAnimation.Update(value);
                if (value.IsLineVisible)
                {
                    UpdateTraceImage(value);
                }
            }
        }

        public Vector VertexToOrigin
        {
            set { _traceImage.transform.localPosition = new Vector3(value.X, -value.Y, 0f); }
        }

        private void UpdateTraceImage(Belsavio.Field.DataModels.MarchSoldier soldier)
        {
            var degree = soldier.Direction.Degree;
            // The direction degree can be NaN; the angle and relationship are applied only at the
            // first non-NaN degree.
            if (!float.IsNaN(degree) && !_isInitializedDirection)
            {
                _isInitializedDirection = true;
                SetImageAngle(degree);
                SetImageRelationship(soldier.Relationship);
            }

            var visible = (float)soldier.VisibleLength;
            // Throws past 10000 rather than building an oversized image.
            if (visible > 10000)
            {
                throw new InvalidOperationException("visible too big, maybe bug");
            }

            var distanceToOrigin = (float)soldier.DistanceToOrigin;
            var imageSize = _traceImage.rectTransform.sizeDelta;
            imageSize.y = visible;

            _traceImage.rectTransform.sizeDelta = imageSize;

            // Example: visible 200, image width 50, scale 1 gives a height of 200 / 1 / 50 * 0.5 =
            // 2, so the texture repeats twice along the trace. A distance of 100 gives y = 1.
            _traceImageUV.height = visible / _uvScale / imageSize.x * _uvOffset.y;
            _traceImageUV.y = distanceToOrigin / _uvScale / imageSize.x * _uvOffset.y;
            if (_traceImageUV.height > 10000)
            {
                throw new InvalidOperationException("uv.height too big, maybe bug");
            }

            if (_traceImageUV.y > 10000)
            {
                throw new InvalidOperationException("uv.y too big, maby bug");
            }

            _traceImage.uvRect = _traceImageUV;
        }

        private void SetImageAngle(float degree)
        {
            // Example: degree 90 gives angle 90, weight 1 and scale 1. Degree 0 gives angle 180,
            // weight 0 and scale cos 60° = 0.5, which doubles the UV lengths computed later.
            var angle = 180 - degree;
            _traceImage.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            var min = Mathf.Cos((float)Math.PI / 3);
            var weight = Math.Abs(Mathf.Sin(angle * Mathf.Deg2Rad));
            _uvScale = min + (1 - min) * weight;
        }

        private void SetImageRelationship(UserRelationship relationship)
        {
            // Picks column (relationship - 1) of the quarter-width columns, so an enum value of 1
            // maps to left 0. An allied, non-enemy march moves one column further.
            var left = (float)(relationship - 1) * _uvOffset.x;
            if (!_isEnemy && relationship == UserRelationship.Allied)
            {
                left += _uvOffset.x;
            }

            // The height of 10 is overwritten by the caller in the same UpdateTraceImage call.
            _traceImageUV = new Rect(left, 0, _uvOffset.x, 10f);
        }

        public double MinDistance
        {
            set
            {
                // Alpha is 1 - distance / blockSize, clamped to 0..1. Example: block size 64 and
                // distance 16 give 0.75; a distance of 64 or more gives 0.
                var alpha = Math.Min(1d, Math.Max(0d, 1d - value / _blockSize));
                var color = _traceImage.color;
                color.a = (float)alpha;
                _traceImage.color = color;
            }
        }

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            if (ViewModel == null)
            {
                return false;
            }

            var soldier = ViewModel.MarchSoldier;
            // A staying march that already has an arrival result takes no hits.
            if (soldier.ArrivalResult != null && soldier.Type == JobMarchStatusType.Staying)
            {
                return false;
            }

            // && binds tighter than ||, so this covers every collection march, and a going-back
            // march only when its result is a field boss attack.
            if (soldier.MarchType == MarchType.Collection ||
                soldier.MarchType == MarchType.GoBack && ViewModel.MarchSoldier.ArrivalResult != null &&
                ViewModel.MarchSoldier.ArrivalResult is IMarchArrivalResultAttackFieldBoss)
            {
                var line = ViewModel.MarchLine;
                // Collection marches measure from the destination and returning marches from the
                // origin. A hit within 80 units of that point is rejected.
                var distanceFromCenter = Vector.GetDistance(soldier.Position,
                    soldier.MarchType == MarchType.Collection ? line.Destination : line.Origin);
                if (distanceFromCenter <= 80) return false;
            }

            return true;
        }


        /// <summary>
        ///     ViewModelオブジェクトを通じて値をアクセスするもの。
        /// </summary>
        public Belsavio.Field.DataModels.JobObject ViewModel => (Belsavio.Field.DataModels.JobObject)DataContext;

        protected override void SetData(object source)
        {
            // this == null uses Unity's equality, which is also true for a destroyed component;
            // the call then does nothing.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as Belsavio.Field.DataModels.JobObject;
            if (data == null)
            {
                // Any source that is not a JobObject is rejected with an exception before the base
                // class sees it.
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Field.DataModels.JobObject");
            }

            base.SetData(source);
            SetData(data);
        }

        private void SetData(Belsavio.Field.DataModels.JobObject data)
        {
            // Runs first so that the block size, enemy flag and direction reset are ready before
            // MarchLine and MarchSoldier use them.
            OnDataInitializing(data);
            MarchLine = data.MarchLine;
            MarchSoldier = data.MarchSoldier;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as Belsavio.Field.DataModels.JobObject;
            if (data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as Belsavio.Field.DataModels.JobObject;
            if (data == null) return;
            // Only these two property names reach the setters; other changes are ignored here.
            if (e.PropertyName == @"MarchLine")
            {
                MarchLine = data.MarchLine;
            }

            if (e.PropertyName == @"MarchSoldier")
            {
                MarchSoldier = data.MarchSoldier;
            }
        }
    }
}
