/*
 * Shows one hero's profile panel: name, description, an actor prefab loaded into a container,
 * power, friendship level with an experience bar, and abilities. Data comes from a
 * ValiantStatusInfoContentModel. On start the view subscribes to data-context swaps and to
 * per-property change events, and both paths feed the same Set* methods, each of which updates one
 * group of widgets. Buttons are bound per data context: the zoom button builds a share image and
 * then opens a share dialog, and the friendship button either warns or opens a consumable dialog
 * for the hero. StartInternal sets the static labels and icons once, after OnStart has wired the
 * subscriptions.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantStatusInfoContentModel))]
    public class ValiantStatusInfoContent :
        CommonView,
        ICommonSuppressibleDialogUser, ResourceModel.IAssetConsumer, Controls.IConsumableDialogUser
    {
        [SerializeField] private RawImage _backgroundRawImage = default;
        [SerializeField] private GameObject _heroContainer = default;
        [SerializeField] private Text _heroNameText = default;

        [SerializeField] private CommonButton _heroZoomButton = default;

        [SerializeField] private Text _powerHeaderText = default;
        [SerializeField] private Image _powerIconImage = default;
        [SerializeField] private Text _powerLabelText = default;
        [SerializeField] private Text _powerValueText = default;

        [SerializeField] private Text _friendshipHeaderText = default;
        [SerializeField] private Image _friendshipIconImage = default;
        [SerializeField] private Text _friendshipLevelLabelText = default;
        [SerializeField] private Text _friendshipLevelValueText = default;
        [SerializeField] private Slider _friendshipExpSlider = default;
        [SerializeField] private Text _friendshipExpText = default;
        [SerializeField] private CommonButton _friendshipPointButton = default;
        [SerializeField] private Text _friendshipAbilityLabelText = default;
        [SerializeField] private Text _friendshipAbilityValueText = default;
        [SerializeField] private ListView _friendshipAbilityList = default;

        [SerializeField] private Text _descriptionHeaderText = default;
        [SerializeField] private Text _descriptionText = default;

        /// <summary>
        /// Set once the hero prefab has loaded; while it is null, or when the image id differs from
        /// the last requested one, an image id change starts a new load.
        /// </summary>
        private GameObject _valiantPrefab;

        /// <summary>
        /// Image id of the most recent load request; load callbacks compare against it so that
        /// results arriving after a newer request are dropped.
        /// </summary>
        private int _valiantImageId;

        /// <summary>
        /// Typed view of DataContext: it returns null when no context is set, and the cast throws
        /// if a context of another type is assigned.
        /// </summary>
        public ValiantStatusInfoContentModel ViewModel
        {
            get
            {
                return (ValiantStatusInfoContentModel)DataContext;
            }
        }

        /// <summary>
        /// Wires both update paths and then applies the current model once, so a view model already
        /// present when start runs is shown without waiting for an event.
        /// </summary>
        private void OnStart()
        {
            // Runs on every data-context swap. It rebinds the buttons and refreshes every field,
            // because a new model may differ in all of them.
            DataContextChanged.Subscribe(dc =>
            {
                if(ViewModel == null)
                {
                    return;
                }

                // Button subscriptions go into DataContextDisposables, tying them to this data
                // context.
                SetBindingThis(ViewModel);
                SetHeroName(ViewModel?.HeroName);
                SetHeroDescription(ViewModel?.HeroDescription);
                SetHeroImageId(ViewModel?.HeroImageId ?? 0);
                SetHeroPower(ViewModel?.HeroPower ?? 0);
                SetLevelParameter(ViewModel?.LevelParameter);
                SetAbilityName(ViewModel?.AbilityName);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Property names are matched through nameof, so they stay in step with the model's
                // members; any name not listed is ignored.
                switch(value.EventArgs.PropertyName)
                {
                    // A Valiant change needs no UI work here: the model updates the derived fields
                    // alongside it, and each of those raises its own event, handled below.
                    case nameof(ValiantStatusInfoContentModel.Valiant):
                        break;
                    case nameof(ValiantStatusInfoContentModel.HeroName):
                        SetHeroName(ViewModel?.HeroName);
                        break;
                    case nameof(ValiantStatusInfoContentModel.HeroDescription):
                        SetHeroDescription(ViewModel?.HeroDescription);
                        break;
                    case nameof(ValiantStatusInfoContentModel.HeroImageId):
                        SetHeroImageId(ViewModel?.HeroImageId ?? 0);
                        break;
                    case nameof(ValiantStatusInfoContentModel.HeroPower):
                        SetHeroPower(ViewModel?.HeroPower ?? 0);
                        break;
                    case nameof(ValiantStatusInfoContentModel.LevelParameter):
                        SetLevelParameter(ViewModel?.LevelParameter);
                        break;
                    case nameof(ValiantStatusInfoContentModel.AbilityName):
                        SetAbilityName(ViewModel?.AbilityName);
                        break;
                    case nameof(ValiantStatusInfoContentModel.AbilityContentModels):
                        SetAbilityContentModels(ViewModel?.AbilityContentModels);
                        break;
                }
            });

            // Same refresh sequence as the data-context handler, applied to the model present at
            // start.
            if(ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetHeroName(ViewModel?.HeroName);
                SetHeroDescription(ViewModel?.HeroDescription);
                SetHeroImageId(ViewModel?.HeroImageId ?? 0);
                SetHeroPower(ViewModel?.HeroPower ?? 0);
                SetLevelParameter(ViewModel?.LevelParameter);
                SetAbilityName(ViewModel?.AbilityName);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
            }
        }

        /// <summary>
        /// OnStart runs first so the subscriptions exist before anything else; the labels below are
        /// localized terms that do not depend on the model.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();

            _powerHeaderText.text = ScriptLocalization.TermDefinition_Common.HeroPower;
            _powerLabelText.text = ScriptLocalization.TermDefinition_Common.HeroPower;

            _friendshipHeaderText.text = ScriptLocalization.TermDefinition_Common.Friendship;

            _descriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.ValiantDetail;

            _friendshipAbilityLabelText.text = ScriptLocalization.TermDefinition_ValiantStatusInfoContent.HeroAbility;

            // Icons and the page background load asynchronously through the asset manager, so the
            // panel can show before they arrive.
            _powerIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Power);
            _friendshipIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.FriendshipPoint);

            _backgroundRawImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), 10000).FireAndForget();
        }

        private void SetBindingThis(ValiantStatusInfoContentModel value)
        {
            // The dialog group is looked up once per binding and captured by the click handler.
            var dg = this.GetDialogGroup();

            DataContextDisposables.Add(_heroZoomButton.Click.Subscribe(() =>
            {
                // Share image generation reports back through a callback. On success the share
                // dialog is shown; on failure an error is logged and no dialog opens.
                ImageExtensions.GenerateValooForShare(UserModelContext.Valoo, success => {
                    if(success) {
                        ShareModal dialog2 = Prefab.CreateComponentWithoutBinding<ShareModal>();
                        dg.ShowDialogAsync(new ShareModalModel()).FireAndForget();
                    }
                    else {
                        Debug.LogError("Failed to ImageExtensions.GenerateValooForShare");
                    }
                });
            }));

            // The model passed in at bind time is captured, so each click acts on the model that
            // was current when this subscription was made.
            DataContextDisposables.Add(_friendshipPointButton.Click.Subscribe(() =>
                ShowConsumableValiantFriendshipPointDialogAsync(value).FireAndForget()
            ));
        }

        /// <summary>
        /// A null NextExp means no further friendship level can be gained, so a warning replaces
        /// the consumable dialog; otherwise the dialog opens for Valiant.Id. The method reads
        /// value.LevelParameter and value.Valiant directly, so both must be set.
        /// </summary>
        private Task ShowConsumableValiantFriendshipPointDialogAsync(ValiantStatusInfoContentModel value)
        {
            if(value.LevelParameter.NextExp == null)
            {
                return this.GetDialogGroup().ShowWarningMessageAsync(
                    ScriptLocalization.TermDefinition_ValiantStatusInfoContent.CannotIncreaseFriendshipFurther);
            }

            return this.GetConsumableDialogManager().ShowValiantFriendshipPointAsync(value.Valiant.Id);
        }

        private void SetHeroName(string value)
        {
            _heroNameText.text = value;
        }

        private void SetHeroDescription(string value)
        {
            _descriptionText.text = value;
        }

        /// <summary>
        /// The last requested id is kept; a different id replaces the shown actor.
        /// </summary>
        private void SetHeroImageId(int value)
        {
            // Example: id 5 is requested, then id 7 before 5 finishes. The second call finds no
            // prefab to destroy, sets the id to 7 and starts a second load. When the load for 5
            // completes, its captured value 5 no longer matches 7, so that object is destroyed,
            // and the result for 7 is kept. Requesting the same id while a load is pending also
            // starts another load, because the prefab is still null.
            if(_valiantPrefab == null || _valiantImageId != value)
            {
               if(_valiantPrefab != null)
               {
                   UnityEngine.Object.Destroy(_valiantPrefab);
                   _valiantPrefab = null;
               }
               _valiantImageId = value;
               // CancelOnDestroy ties the load to this view's lifetime.
               _heroContainer.SetDramaActorPrefabAsync(
                                 this.GetAssetManager(), value , CancelOnDestroy)
                                 .OnSuccess(obj =>
                                 {
                                     if(_valiantImageId != value)
                                     {
                                         UnityEngine.Object.Destroy(obj);
                                         return;
                                     }
                                     // Covers two loads for the same id that both finish: the
                                     // later result replaces the earlier one and destroys it.
                                     if(_valiantPrefab != null)
                                     {
                                         UnityEngine.Object.Destroy(_valiantPrefab);
                                     }
                                     _valiantPrefab = obj;
                                 })
                                 .FireAndForget();
            }
        }

        private void SetHeroPower(int value)
        {
            _powerValueText.text = value.ToSeparateString();
        }

        /// <summary>
        /// Expects a non-null level parameter, since Level is read directly. The label shows the
        /// friendship parameter name, the value shows the level through the localized level format,
        /// and the parameter fills the experience slider and its text.
        /// </summary>
        private void SetLevelParameter(ILevelParameter value)
        {
            _friendshipLevelLabelText.text = ParameterCode.FriendshipPoint.Format();
            _friendshipLevelValueText.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, value.Level.ToString());

            value.SetLevelParameter(_friendshipExpSlider, _friendshipExpText);
        }

        private void SetAbilityName(string value)
        {
            // A null or empty ability name shows the localized NotLearned text instead of a blank.
            _friendshipAbilityValueText.text = string.IsNullOrEmpty(value)
                                             ? ScriptLocalization.TermDefinition_ValiantStatusInfoContent.NotLearned
                                             : value;
        }

        private void SetAbilityContentModels(AbilityContentModel[] value)
        {
            // The list view receives the array as its data context; a null array is passed through
            // unchanged.
            _friendshipAbilityList.DataContext = value;
        }
    }
}
