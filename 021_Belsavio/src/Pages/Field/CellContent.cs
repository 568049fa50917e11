/*
 * Draws one field cell. Initialize wires the serialized UI pieces into helper views gathered under
 * a FieldDetailView, and moves the ground and object groups out into shared layer transforms. It
 * then draws the cell and redraws it whenever its Foreground reports a change. Presses on the hit
 * area fade a highlight in and out, and a click plays a tap sound before passing on to the
 * Foreground. Because the two groups no longer sit under this object, visibility, position and
 * sibling order are applied to them separately. Subscriptions go into Disposables, and
 * FieldDetailView is disposed on destroy.
 */
using System;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using WelneLio.Timeline;
using Belsavio.ResourceModel;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(CellContentModel))]
    public class CellContent : CommonView, IComposite, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Layer transforms given to Initialize; after Initialize they are the parents of the
        /// ground and object groups.
        /// </summary>
        Transform _groundLayer;
        Transform _objectLayer;

        [SerializeField]
        Transform _groundGroup;

        [SerializeField]
        Transform _objectGroup;

        [SerializeField]
        Image _groundImage;

        /// <summary>
        /// バフ/デバフ群
        /// </summary>
        [SerializeField]
        GameObject _effectGroup;

        /// <summary>
        /// job
        /// this class is controller of image of job.
        /// </summary>
        [SerializeField]
        Image _jobImage;
        [SerializeField]
        List<Sprite> _jobSprites;

        /// <summary>
        /// buff/debuff
        /// this class is controller of effect of cell.
        /// </summary>
        [SerializeField]
        ItemsControl _effectsControl;

        /// <summary>
        /// 戦力
        /// </summary>
        [SerializeField]
        GameObject _gradeGroup;
        [SerializeField]
        Text _gradeText;
        [SerializeField]
        Image _relationImage;
        /// <summary>
        /// Passed to FieldDetailGradeView together with the relation image; it holds three slots
        /// unless the Inspector sets another size.
        /// </summary>
        [SerializeField]
        Sprite[] _relationSprites = new Sprite[3];

        /// <summary>
        /// boss
        /// this class is controller of boss's status.
        /// </summary>
        [SerializeField]
        GameObject _bossInfoGroup;
        [SerializeField]
        Slider _bossLifeSlider;
        [SerializeField]
        Text _bossTimeText;
        [SerializeField]
        UnityEngine.Material _bossMaterial;

        /// <summary>
        /// job progress
        /// this class is controller of progress of job.
        /// </summary>
        [SerializeField]
        GameObject _jobInfoGroup;
        [SerializeField]
        Slider _jobProgressSlider;
        [SerializeField]
        Text _jobTimeText;

        [SerializeField]
        GameObject _nameGroup;
        [SerializeField]
        Text _nameText;

        /// <summary>
        /// Hit circle component.
        /// </summary>
        [SerializeField]
        CommonTangibleView _hitAreaButton;
        public CommonTangibleView HitAreaButton { get { return _hitAreaButton; } }
        [SerializeField]
        CanvasGroup _hitAreaCanvasGroup;

        SpriteSource _sprite;
        FieldDetailView _fieldDetailView;

        /// <summary>
        /// Detail and Cell are refreshed on every UpdateCell, even when the cell is disabled, so
        /// they always reflect the last model drawn.
        /// </summary>
        public DataModels.FieldDetail Detail { get; private set; }
        public CellBackground Cell { get; private set; }

        internal void Initialize(CellContentModel cell, SpriteSource sprite, Transform groundLayer, Transform objectLayer)
        {
            _sprite = sprite;

            var groundImage = new CellGroundImage(_groundImage, _sprite);
            var assetManager = this.GetAssetManager();
            var fieldDetailGrade = new FieldDetailGradeView(_gradeGroup, _gradeText, _relationImage, _relationSprites);

            var fieldDetailName = new FieldDetailNameView(_nameText, _nameGroup);

            var effectView = new CellEffector(_effectGroup, this, _effectsControl, assetManager);
            var jobProgressView = new CellJobProgressView(_jobInfoGroup, _jobProgressSlider, _jobTimeText);
            // The effect and progress views are created first because the job view's constructor
            // takes both of them.
            var jobView = new CellJobView(_jobImage, _jobSprites, effectView, jobProgressView);

            var bossView = new FieldBossView(_bossInfoGroup, _bossLifeSlider, _bossTimeText, _bossMaterial, _objectGroup, assetManager, fieldDetailGrade);

            var crystalCastleView = new FieldCrystalCastleView(_groundGroup, assetManager);

            _fieldDetailView = new FieldDetailView(groundImage, fieldDetailGrade, fieldDetailName, jobView, bossView, crystalCastleView, effectView);

            _groundLayer = groundLayer;
            _objectLayer = objectLayer;
            // Reparenting happens before the first UpdateCell, so the positions set there are
            // local to the layers.
            InitializeLayer(_groundGroup, _groundLayer);
            InitializeLayer(_objectGroup, _objectLayer);

            DataContext = cell;
            // Draws once at once with the current state, then redraws each time Foreground reports
            // a change.
            UpdateCell(cell, cell.Foreground.GetUpdateCellType(false));
            // AddTo puts the subscription into Disposables so it is released along with the other
            // subscriptions.
            cell.Foreground
                .Changed
                .Subscribe(updateCellType => UpdateCell(cell, updateCellType))
                .AddTo(Disposables);

            // Starts with the highlight fully transparent. Press events then fade it in while held
            // and back out on release.
            SetTransitionColor(false, true);
            Disposables.Add(
                _hitAreaButton.Press.Subscribe(arg => SetTransitionColor(arg.EventArgs.IsPressed, false))
            );
            Disposables.Add(
                _hitAreaButton.Click.Subscribe(_ => OnClick(cell))
            );
        }

        static void InitializeLayer(Transform transform, Transform layer)
        {
            // worldPositionStays keeps the group where it sits in the world while its parent
            // changes; the whole subtree is then moved to the Background layer.
            transform.SetParent(layer, worldPositionStays: true);
            transform.gameObject.SetLayerRecursively(LayerMask.NameToLayer("Background"));
        }

        /// <summary>
        /// Last press state. OnEnableInternal uses it when it re-enables the view, and UpdateCell
        /// checks it to clear a highlight that is still showing.
        /// </summary>
        bool _isPressed;

        void SetTransitionColor(bool isPressed, bool reset)
        {
            _isPressed = isPressed;

            // When reset is set, alpha is forced to 0 at once. Otherwise alpha fades to 1 when
            // pressed or to 0 when released, over 0.2 seconds.
            if (reset)
            {
                _hitAreaCanvasGroup.alpha = 0;
            }
            else
            {
                _hitAreaCanvasGroup.FadeAsync(isPressed ? 1 : 0, 0.2f, null);
            }
        }

        /// <summary>
        /// set grandgroup and objectgroup as last sibling
        /// </summary>
        internal void SetImageAsLastSibling()
        {
            // In Unity UI a later sibling is drawn over earlier ones, so this raises both groups
            // above the other children of their layers.
            _groundGroup.transform.SetAsLastSibling();
            _objectGroup.transform.SetAsLastSibling();
        }

        /// <summary>
        /// set grandgroup and objectgroup as first sibling
        /// </summary>
        internal void SetImageAsFirstSibling()
        {
            _groundGroup.transform.SetAsFirstSibling();
            _objectGroup.transform.SetAsFirstSibling();
        }

        public void OnClick(CellContentModel cell)
        {
            // The sound is played before the model handles the click.
            this.Play(SoundEffectNames.TapObject, EnsembleMode.Replace);
            cell.Foreground.OnClick();
        }

        protected override void OnEnableInternal()
        {
            base.OnEnableInternal();
            // Re-enabling forces alpha to 0 with no fade, but keeps the stored press state.
            SetTransitionColor(_isPressed, true);
        }

        protected override void OnDestroyInternal()
        {
            base.OnDestroyInternal();
            _fieldDetailView.Dispose();
        }

        internal void UpdateCell(CellContentModel viewModel, UpdateCellType updateCellType)
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // Changed notification that arrives after destruction is ignored.
            if(this == null)
            {
                return;
            }

            Cell = viewModel.BackGround;
            Detail = viewModel.Detail;

            // A disabled cell deactivates its detail views and hides itself and both detached
            // groups, skipping the rest of the update.
            if (!viewModel.IsEnabled)
            {
                _fieldDetailView.Deactivate();
                SetActive(false);
                return;
            }

            SetActive(true);

            var position = CalculateLocalPosition(viewModel.BackGround);

            // When we use RectTransform, the position becomes a problem.
            // It does not change to set in RectTransform.
            gameObject.transform.localPosition = position;

            // The groups live under other parents, so each needs the same layer-local position set
            // directly.
            _groundGroup.localPosition = position;
            _objectGroup.localPosition = position;

            _fieldDetailView.UpdateCell(viewModel, updateCellType);

            // Any redraw cancels an active press highlight at once and sets _isPressed back to
            // false.
            if (_isPressed)
            {
                SetTransitionColor(false, true);
            }
        }

        void SetActive(bool active)
        {
            // Both groups were reparented in Initialize, so hiding this object alone would leave
            // them visible.
            _groundGroup.gameObject.SetActive(active);
            _objectGroup.gameObject.SetActive(active);
            gameObject.SetActive(active);
        }

        /// <summary>
        /// Because Field detail does not have to consider layer, It returns position on the layer.
        /// </summary>
        Vector3 CalculateLocalPosition(CellBackground cell)
        {
            // Shifts x by -128 and flips y below a -64 offset. For example, ViewPosition (200,
            // 100) gives (72, -164, 0).
            return new Vector3(
                cell.ViewPosition.X - 128f,
                -64f - cell.ViewPosition.Y,
                0);
        }
    }
}
