/*
 * Unity view for one field job bound to a JobObject. It positions itself at the march soldier,
 * forwards the soldier to a MarchAnimation, and draws the march line as a rotated RawImage whose
 * size, UV window and transparency follow the model. SetData first caches per-binding state in
 * OnDataInitializing, then pushes the MarchLine and MarchSoldier values through their setters.
 * Later source property notifications re-run only the setter for the changed property. Clearing
 * the data context or disabling the object clears the animation, and enabling it re-applies the
 * current soldier.
 */
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(JobObject))]
    public class MovableObjectContent : CommonTangible, IViewResult<int>, IAudioConsumer
    {
        [SerializeField]
        private RawImage _traceImage = default;
        [SerializeField]
        private GameObject _marchContainer = default;
        [SerializeField]
        private Text _userName = default;
        private FieldLayerGroup _layerGroup;
        private MarchAnimation _marchAnimation;
        /// <summary>
        /// UV window into the trace texture: x and width pick the relationship column, while y and
        /// height scroll and stretch the pattern along the line.
        /// </summary>
        private Rect _traceImageUV;
        /// <summary>
        /// Factor dividing UV length per unit of line length. It lies between 0.5 and 1 and is set
        /// from the line angle.
        /// </summary>
        private float _uvScale = 1;
        /// <summary>
        /// Column width of a quarter of the texture per relationship, and a 0.5 factor applied to
        /// UV height and offset.
        /// </summary>
        private static readonly Vector2 _uvOffset = new Vector2(1f / 4, 1f / 2);
        /// <summary>
        /// Distance at which the line is fully transparent.
        /// </summary>
        private float _blockSize;
        private bool _isEnemy;
        /// <summary>
        /// Whether angle and relationship have been applied to the trace image for the current
        /// data; OnDataInitializing resets it.
        /// </summary>
        private bool _isInitializedDirection;

        /// <summary>
        /// The result reported for this view is the bound job's id.
        /// </summary>
        int IViewResult<int>.Result => ViewModel.Job.Id;

        protected override void AwakeInternal()
        {
            base.AwakeInternal();
            _marchAnimation = new MarchAnimation(_marchContainer, this, _userName);
        }

        /// <summary>
        /// Viewmodelが代入された時に初回のみ呼ぶ
        /// </summary>
        /// <param name="data"></param>
        private void OnDataInitializing(JobObject data)
        {
            // IObserver<JobObject>.OnNext() → ViewModel入力 → ... → OnValueChanged() 
            // の順で呼ばれるため、ここでキャッシュを取る
            // base.UpdateView ではなく、SetData をオーバーライドするように注意
            if (_blockSize == default)
            {
                // Computed as 16 times the cell radius Y only while the block size is still zero,
                // so later bindings reuse it.
                var mat = this.GetDataBagValue<ConvertMatrix>();
                _blockSize = mat.CellRadius.Y * 16;
            }

            if (_layerGroup == null)
            {
                _layerGroup = this.GetDataBagValue<FieldLayerGroup>();
                // Moved once into the layer group's object layer, keeping world position, and
                // placed as its first child so it renders beneath its siblings.
                _traceImage.transform.SetParent(_layerGroup.ObjectLayer, true);
                _traceImage.transform.SetAsFirstSibling();
            }

            // _userName
            _userName.text = data.Job.UserOutline.GetDisplayName();

            // _traceImage 
            _isEnemy = data.MarchSoldier.IsEnemy;
            // Forces the next trace update to re-apply angle and relationship for the new job.
            _isInitializedDirection = false;
        }

        protected override void OnDataContextChanged()
        {
            // When the context is removed, the animation and the trace line are hidden before the
            // base handles the change.
            if (ViewModel == null)
            {
                _marchAnimation.Clear();
                _traceImage.gameObject.SetActive(false);
            }
            base.OnDataContextChanged();
        }

        protected override void OnDisableInternal()
        {
            base.OnDisableInternal();
            // Clearing lets the next Update re-apply the animation once the object is enabled
            // again.
            _marchAnimation.Clear();
        }

        protected override void OnEnableInternal()
        {
            base.OnEnableInternal();

            // DataContext がまだなかったら UpdateMarchAnimation しない
            if (ViewModel != null)
            {
                _marchAnimation.Update(ViewModel.MarchSoldier);
            }
        }

        // 行軍線を作る
        [BindingProperty("MarchLine")]
        public MarchLine MarchLine
        {
            set
            {
                // A visible line is positioned, faded and resized. An invisible one is only hidden
                // and keeps its last values.
                if (value.IsVisible)
                {
                    VertexToOrigin = value.VertexToOrigin;
                    MinDistance = value.MinDistance;
                    UpdateTraceImage(value.Soldier);
                }
                _traceImage.gameObject.SetActive(value.IsVisible);
            }
        }

        // 行軍兵士を作る
        [BindingProperty("MarchSoldier")]
        public MarchSoldier MarchSoldier
        {
            set
            {
                if (value.IsInRange)
                {
                    var vec = value.Position;
                    // The model's y is negated for local position, here and in VertexToOrigin.
                    var position = new Vector3(vec.X, -vec.Y, 0);
                    transform.localPosition = position;
                }
                _marchAnimation.Update(value);

                if (value.IsLineVisible) // 行軍線の表示フラグがオンの時、ついでにアップデート
                {
                    UpdateTraceImage(value);
                }
            }
        }

        // 頂点から原点までの相対位置
        public Vector VertexToOrigin
        {
            set
            {
                _traceImage.transform.localPosition = new Vector3(value.X, -value.Y, 0);
            }
        }

        /// <summary>
        /// Angle and relationship column are applied once per binding, on the first call with a
        /// non-NaN direction. Length and UV scroll are updated on every call.
        /// </summary>
        private void UpdateTraceImage(MarchSoldier soldier)
        {
            // 角度を変更
            float degree = soldier.Direction.Degree;
            // 角度を一回だけ更新
            if (!float.IsNaN(degree) && !_isInitializedDirection)
            {
                _isInitializedDirection = true;

                SetImageAngle(degree);
                SetImageRelationship(soldier.Relationship);
            }

            // 長さを変更
            float visible = (float)soldier.VisibleLength;
            // Lengths over 10000 throw instead of being applied; the same limit guards the UV
            // height and offset below.
            if (visible > 10000f)
            {
                throw new System.InvalidOperationException("visible too big, maybe bug");
            }
            float distance = (float)soldier.DistanceToOrigin;
            // 長さを変更
            var size = _traceImage.rectTransform.sizeDelta;
            size.y = visible;
            _traceImage.rectTransform.sizeDelta = size;
            // UVの切り取られる位置を移動
            _traceImageUV.height = visible / _uvScale / size.x * _uvOffset.y;
            _traceImageUV.y = distance / _uvScale / size.x * _uvOffset.y;
            if (_traceImageUV.height > 10000f)
            {
                throw new System.InvalidOperationException("uv.height too big, maybe bug");
            }
            if (_traceImageUV.y > 10000f)
            {
                throw new System.InvalidOperationException("uv.y too big, maby bug");
            }
            _traceImage.uvRect = _traceImageUV;
        }

        private void SetImageAngle(float degree)
        {
            // 行軍馬アニメーションと回転を合わせるため180から引く
            float angle = 180 - degree;
            // 回転させる
            _traceImage.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // 斜め状態から短い長さつきつくる為、変化させる
            float min = Mathf.Cos(Mathf.PI / 3);
            // min is cos 60° = 0.5, so a rotation of 0 or 180 gives _uvScale 0.5, 90 gives 1, and
            // 30 gives 0.75.
            float sin = System.Math.Abs(Mathf.Sin(angle * Mathf.Deg2Rad));
            _uvScale = min + (1 - min) * (sin);
        }

        private void SetImageRelationship(UserRelationship relationship)
        {
            // Each relationship value selects a quarter-wide column starting at (value - 1) *
            // 0.25; for example, a value of 2 starts at 0.25. An Other march that is not an enemy
            // moves one column further. The y of 0 and height of 10 are replaced by the length
            // update.
            float x = ((int)relationship - 1) * _uvOffset.x;
            if (!_isEnemy && relationship == UserRelationship.Other)
            {
                x += _uvOffset.x;
            }
            _traceImageUV = new Rect(x, 0, _uvOffset.x, 10);
        }

        public double MinDistance
        {
            set
            {
                // Alpha is 1 - MinDistance / _blockSize clamped to [0, 1]. With a block size of
                // 160, a distance of 40 gives 0.75, and 160 or more gives 0.
                double alpha = System.Math.Min(1, System.Math.Max(0, 1 - value / _blockSize));
                var color = _traceImage.color;
                color.a = (float)alpha;
                _traceImage.color = color;
            }
        }

        public JobObject ViewModel => (JobObject)DataContext;

        protected override void SetData(object source)
        {
            // The Unity null check on this also catches a destroyed component.
            if (source == null || this == null)
            {
                return;
            }

            var viewmodel = source as JobObject;
            if (viewmodel == null)
            {
                throw new System.InvalidCastException(source.GetType() + " can't cast Belsavio.Field.DataModels.JobObject");
            }

            base.SetData(source);
            // The base stores the context first, then the typed overload initializes caches and
            // applies both properties.
            SetData(viewmodel);
        }

        private void SetData(JobObject data)
        {
            OnDataInitializing(data);

            // OnDataInitializing must run before these setters, since MinDistance needs the block
            // size and the trace update needs the enemy flag and the reset direction.
            MarchLine = data.MarchLine;
            MarchSoldier = data.MarchSoldier;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            
            var viewmodel = DataContext as JobObject;
            if (viewmodel == null)
            {
                return;
            }
        }

        /// <summary>
        /// Model:JobObject.MarchSoldier/MarchLine に対する変更通知を受ける。　
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewmodel = DataContext as JobObject;
            if (viewmodel == null)
            {
                return;
            }
            
            // Only the property named in the notification is re-applied; other names are ignored.
            if (e.PropertyName == "MarchLine")
            {
                MarchLine = viewmodel.MarchLine;
            }

            if (e.PropertyName == "MarchSoldier")
            {
                MarchSoldier = viewmodel.MarchSoldier;
            }
        }
    }
}
