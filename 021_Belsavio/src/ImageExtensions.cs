/*
 * Loads sprites, textures and prefabs through AssetManager and puts them on Unity UI Image and
 * RawImage components, or makes them under a parent GameObject. Each loader method asks
 * AssetManager for one asset, or for a whole sprite set from which one sprite is then picked by a
 * name built from an id, and in the callback it gives to OnSuccess hands the result to SetSprite,
 * SetTexture or Create. SetSprite and SetTexture are the shared end points: a non-null asset shows
 * the component's GameObject, a null one hides it. Methods that take a CancellationToken check it
 * inside that callback, after the load and before the component changes. Job and operation icons
 * go through a chain that turns a job into a job id and a variation and formats both into one icon
 * name.
 */
namespace Belsavio
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	using UnityEngine;
	using UnityEngine.UI;

	using Belsavio.Common.Thumbnail;
	using Belsavio.ResourceModel;
	using Belsavio.DataModels;

	using GeneratedCommon.Tasks;

	using WelneLio;
	using WelneLio.Support.Unity;

	/// <summary>
	/// Most members are extension methods on Image, RawImage or GameObject; the only state is the
	/// static ValooShareImage.
	/// </summary>
	public static class ImageExtensions
	{
		public static Task SetAllianceRankIconAsync(this Image image, AssetManager assetManager, int rank)
		{
			return assetManager.GetAllianceUserIconsAsync().OnSuccess(sprites =>
			{
				// The rank is looked up in the alliance user icon set by the key ToZeroPadding(5)
				// makes from it; a rank with no sprite of that name ends in a null sprite, so
				// SetSprite hides the image.
				SetSprite(image, sprites, rank.ToZeroPadding(5));
			});
		}

		public static Task SetAllianceAssignmentIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetAllianceUserIconsAsync().OnSuccess(sprites =>
			{
				// Uses the same icon set as rank icons, but adds 10000 to the id first, so imageId
				// 3 becomes the number 10003 before padding and its key stays apart from rank
				// numbers below 10000.
				SetSprite(image, sprites, (imageId + 10000).ToZeroPadding(5));
			});
		}

		public static Task SetAllianceMissionIconAsync(this Image image, AssetManager assetManager, int rarity)
		{
			return assetManager.GetAllianceMissionIconsAsync().OnSuccess(sprites =>
			{
				SetSprite(image, sprites, rarity.ToZeroPadding(5));
			});
		}

		public static Task SetAllianceSymbolAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetAllianceSymbolsAsync(imageId).OnSuccess(sprite =>
			{
				// The token is checked only once the sprite has loaded; if it was cancelled this
				// throws before SetSprite, so the image keeps whatever it showed before.
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetPageBackgroundTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetPageBackgroundTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		/// <summary>
		/// ct defaults to a token that never cancels, so callers that pass none always get the
		/// texture applied.
		/// </summary>
		public static Task SetBannerTextureAsync(this RawImage image, AssetManager assetManager, int imageId, WWWBannerTextureType type, CancellationToken ct = default(CancellationToken))
		{
			return assetManager.GetWWWBannerTextureAsync(imageId, type).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture);
			});
		}

		public static Task SetWWWIconTextureAsync(this RawImage image, AssetManager assetManager, int imageId, WWWIconTextureType type)
		{
			return assetManager.GetWWWIconTextureAsync(imageId, type).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetBoostCategoryIconAsync(this Image image, AssetManager assetManager, ParameterCode code)
		{
			return assetManager.GetBoostCategoryIconAsync().OnSuccess(sprites =>
			{
				// The sprite key comes from code.Value, the code's number, padded like the other
				// set keys.
				SetSprite(image, sprites, code.Value.ToZeroPadding(5));
			});
		}

		public static Task SetBuildingPopupStateIconAsync(this Image image, AssetManager assetManager, BuildingPopupState state)
		{
			return assetManager.GetBuildingPopupStateIconsAsync().OnSuccess(sprites =>
			{
				// The enum's numeric value, not its member name, becomes the sprite key.
				SetSprite(image, sprites, ((int)state).ToZeroPadding(5));
			});
		}

		public static Task SetBuildingThumbnailAsync(this Image image, AssetManager assetManager, string assetName)
		{
			return assetManager.GetCityBuildingThumbnailAsync(assetName).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetCityNpcMessageIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetCityNpcMessageIconAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		/// <summary>
		/// Not public; in this class it is called only from SetMemorialTitleIconAsync for alliance
		/// titles.
		/// </summary>
		static Task SetAllianceMemorialTitleIconAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetAllianceMemorialTitleIconAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			}, image);
		}

		public static Task SetBuildingIconAsync(this Image image, AssetManager assetManager, BuildingMasterType type)
		{
			// Both overloads build the key the same way, so a BuildingMasterType member and a
			// master id with the same number load the same icon.
			return assetManager.GetBuildingIconAsync(((int)type).ToZeroPadding(5)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetBuildingIconAsync(this Image image, AssetManager assetManager, int masterId)
		{
			return assetManager.GetBuildingIconAsync(masterId.ToZeroPadding(5)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetEffectiveTitleIconAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEffectiveTitleIconAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		/// <summary>
		/// Works out which of four pieces of job data decides the icon, then hands off to the
		/// operation, job or parameter icon path; each job kind leads to exactly one load.
		/// </summary>
		public static Task SetJobIconAsync(this Image image, AssetManager assetManager, Job job)
		{
			if(job == null)
			{
				// A missing job gives an already faulted task carrying TaskCanceledException, and
				// the image is left as it was.
				return Task.FromException(new TaskCanceledException());
			}

			var type = job.Discriminator;
			// Each job kind in the switch sets at most one of these four; kinds the switch does
			// not list leave all four null and fall through to the last branch below.
			OperationType? operationTypeOrNil = null;
			ParameterCode? parameterCodeOrNil = null;
			bool? isDefenseSoldierOrNil = null;
			HealingType? healingTypeOrNil = null;

			switch(type)
			{
				case JobType.March:
					var jobMarch = (JobMarch)job;
					// The march type is mapped to OperationType by member name, so
					// MarchType.ToString() must name an OperationType member, or Enum.Parse throws
					// ArgumentException here, before any loading starts.
					operationTypeOrNil = (OperationType)System.Enum.Parse(typeof(OperationType), jobMarch.MarchType.ToString());
					break;
				case JobType.Boost:
					var boost = ((JobBoost)job).Code;
					parameterCodeOrNil = boost.ParameterCode;
					break;
				case JobType.SoldierCreation:
					isDefenseSoldierOrNil = job.IsDefenseSoldierJob();
					break;
				case JobType.Healing:
					healingTypeOrNil = ((JobHealing)job).HealingType;
					break;
				case JobType.DragonPoint:
					// Dragon point jobs use the Union operation icon, which SetOperationIconAsync
					// turns into job id 1 and variation 0, the name "0100000".
					operationTypeOrNil = OperationType.Union;
					break;
			}

			// Checked in this order, but since only one value can be set, the order matters only
			// if the switch is changed to set more than one.
			if(operationTypeOrNil != null)
			{
				return SetOperationIconAsync(image, assetManager, operationTypeOrNil.Value);
			}
			else if(healingTypeOrNil != null)
			{
				return SetJobIconAsync(image, assetManager, type, healingTypeOrNil.Value);
			}
			else if(isDefenseSoldierOrNil != null)
			{
				// Soldier creation jobs keep their own job type as id and use variation 1 when
				// IsDefenseSoldierJob is true, 0 otherwise.
				return SetJobIconAsync(image, assetManager, type, isDefenseSoldierOrNil.Value ? 1 : 0);
			}
			else if(parameterCodeOrNil != null)
			{
				// Boost jobs skip the job icon set and show the parameter icon of the boosted
				// code.
				return SetParameterCodeIconAsync(image, assetManager, parameterCodeOrNil.Value);
			}
			else
			{
				// Reached only when all four values are null, so parameterCodeOrNil is null here
				// and the variation is always 0: the job type's base icon.
				return SetJobIconAsync(image, assetManager, type, parameterCodeOrNil != null ? (short)parameterCodeOrNil.Value : 0);
			}
		}

		/// <summary>
		/// Turns a job type into the job id part of the icon name: the enum's number as it is,
		/// except CreateEquipment, which is set to 7.
		/// </summary>
		static Task SetJobIconAsync(this Image image, AssetManager assetManager, JobType type, int variationId)
		{
			var id = (int)type;
			switch(type)
			{
				case JobType.CreateEquipment:
					id = 7;
					break;
			}

			return SetJobIconSprite(image, assetManager, id, variationId);
		}

		static Task SetJobIconAsync(this Image image, AssetManager assetManager, JobType jobType, HealingType healingType)
		{
			// Starts at 0, so a healing type outside the four cases gets the same icon as
			// HealForHpAll.
			var variationId = 0;

			switch(healingType)
			{
				case HealingType.HealForHpAll:
					variationId = 0;
					break;
				case HealingType.HealForDamagedSoldierAll:
					variationId = 1;
					break;
				case HealingType.InjureForHpAll:
					variationId = 2;
					break;
				case HealingType.HealForAll:
					variationId = 3;
					break;
			}

			return SetJobIconSprite(image, assetManager, (int)jobType, variationId);
		}

		/// <summary>
		/// All operations share job id 1 and differ only by variation: Union and any member not
		/// listed give 0, Church, Resource and FastCrafting use their own enum number, three kinds
		/// share 3 and two share 5; Expedition, for example, gives the name "0100003".
		/// </summary>
		public static Task SetOperationIconAsync(this Image image, AssetManager assetManager, OperationType type)
		{
			var jobId = 1;
			var variationId = 0;

			switch(type)
			{
			case OperationType.Union:
				variationId = 0;
				break;
			case OperationType.Church:
				variationId = (int)type;
				break;
			case OperationType.Expedition:
			case OperationType.MissingUnion:
			case OperationType.MobileFortress:
				variationId = 3;
				break;
			case OperationType.Resource:
				variationId = (int)type;
				break;
			case OperationType.Crafting:
			case OperationType.EquipmentEnhance:
				variationId = 5;
				break;
			case OperationType.FastCrafting:
				variationId = (int)type;
				break;
			}

			return SetJobIconSprite(image, assetManager, jobId, variationId);
		}

		/// <summary>
		/// D2 and D5 are minimum widths: jobId 7 and variationId 2 give "0700002", while a job id
		/// above 99 or a variation above 99999 makes the name longer than seven characters.
		/// </summary>
		static Task SetJobIconSprite(Image image, AssetManager assetManager, int jobId, int variationId)
		{
			// 先頭の2桁がジョブの種類、後ろ5桁がバリエーション
			var iconName = string.Format("{0:D2}{1:D5}", jobId, variationId);

			return assetManager.GetJobIconAsync(iconName).OnSuccess(x =>
			{
				SetSprite(image, x);
			});
		}

		public static Task SetParameterCodeIconAsync(this Image image, AssetManager assetManager, ParameterCode code)
		{
			return assetManager.GetParameterIconAsync(ParameterIcon.FormatIconName(code)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		/// <summary>
		/// Ability codes use the same parameter icon store as parameter codes; only the name that
		/// ParameterIcon.FormatIconName builds differs.
		/// </summary>
		public static Task SetAbilityCodeIconAsync(this Image image, AssetManager assetManager, AbilityCode code)
		{
			return assetManager.GetParameterIconAsync(ParameterIcon.FormatIconName(code)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetParameterCodeIconAsync(this Image image, AssetManager assetManager, ParameterCode code, ParameterIcon.IconVariation variation)
		{
			return assetManager.GetParameterIconAsync(ParameterIcon.FormatIconName(code, variation)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetParameterCodeIconAsync(this Image image, AssetManager assetManager, ParameterIcon.IconName name)
		{
			return assetManager.GetParameterIconAsync(ParameterIcon.FormatIconName(name)).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		/// <summary>
		/// The asset name is passed on unchanged, with no formatting.
		/// </summary>
		public static Task SetParameterCodeIconAsync(this Image image, AssetManager assetManager, string assetName)
		{
			return assetManager.GetParameterIconAsync(assetName).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetMemorialTitleIconAsync(this Image image, AssetManager assetManager, MemorialTitleOutline titleOutline, CancellationToken ct)
		{
			// A null outline clears and hides the image without loading and returns an already
			// completed task; the token is not checked on this path.
			if(titleOutline == null)
			{
				SetSprite(image, null);
				return Task.CompletedTask;
			}

			var imageId = titleOutline.ImageId;
			// Only a value of true picks the alliance icon set; false, or null if the property is
			// nullable, picks the user icon set.
			if(titleOutline.IsAlliance == true)
			{
				return image.SetAllianceMemorialTitleIconAsync(assetManager, imageId, ct);
			}
			else
			{
				return image.SetUserMemorialTitleIconAsync(assetManager, imageId, ct);
			}
		}

		/// <summary>
		/// Not public; the user counterpart of SetAllianceMemorialTitleIconAsync, called here only
		/// from SetMemorialTitleIconAsync.
		/// </summary>
		static Task SetUserMemorialTitleIconAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetUserMemorialTitleIconAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			}, image);
		}

		public static Task SetConsumableThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetConsumableThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task<GameObject> SetDramaActorPrefabAsync(this GameObject parent, AssetManager assetManager, ActorName name)
		{
			// The actor name's enum number is used as the image id, with no cancellation.
			return SetDramaActorPrefabAsync(parent, assetManager, (int)name, CancellationToken.None);
		}
		public static Task<GameObject> SetDramaActorPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId)
		{
			return SetDramaActorPrefabAsync(parent, assetManager, imageId, CancellationToken.None);
		}

		public static Task<GameObject> SetDramaActorPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			// The loaded prefab is passed to Create with the parent and that value becomes the
			// task's result; a cancelled token throws first, so no object is made.
			return assetManager.GetDramaActorPrefabAsync(imageId).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			}, parent);
		}

		public static Task<GameObject> SetDramaImagePrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetDramaImagePrefabAsync(imageId).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			}, parent);
		}

		public static Task<GameObject> SetDramaSceneEffectPrefabAsync(this GameObject parent, AssetManager assetManager, string name, CancellationToken ct)
		{
			return assetManager.GetDramaSceneEffectPrefabAsync(name).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			}, parent);
		}

		public static Task<GameObject> SetDramaActorEffectPrefabAsync(this GameObject parent, AssetManager assetManager, string name, CancellationToken ct)
		{
			return assetManager.GetDramaActorEffectPrefabAsync(name).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			}, parent);
		}

		public static Task SetDramaSlideShowAsync(this RawImage image, AssetManager assetManager, string path, CancellationToken ct)
		{
			return assetManager.GetDramaSlideShowImageAsync(path).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture);
			}, image);
		}

		public static Task SetDramaTelopSpriteAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetDramaTelopSpriteAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				// Passes true so the image takes the sprite's native size.
				image.SetSprite(sprite, true);
			}, image);
		}

		public static Task<GameObject> SetEmotionPrefabAsync(this GameObject parent, AssetManager assetManager, EmotionType emotionType, CancellationToken ct)
		{
			// Emotion prefabs are looked up by the EmotionType itself rather than by a numeric id.
			return assetManager.GetEmotionPrefabAsync(emotionType).OnSuccess(prefab =>
			{
				ct.ThrowIfCancellationRequested();
				return prefab.Create(parent);
			});
		}

		public static Task SetDramaBannerTextureAsync(this RawImage image, AssetManager assetManager, string path)
		{
			return assetManager.GetBannerTextureAsync(path).OnSuccess(sprite =>
			{
				// Native size is applied along with the texture.
				image.SetTexture(sprite, true);
			});
		}

		public static Task SetEnhancerSmallThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEnhancerSmallThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetSprite(sprite);
			});
		}

		public static Task SetEnhancerTextureAsync(this RawImage image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEnhancerTextureAsync(imageId).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture);
			});
		}

		public static Task SetEnhancerThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEnhancerThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetEquipmentPartIconAsync(this Image image, AssetManager assetManager, BodyPart part)
		{
			return assetManager.GetEquipmentPartIconAsync().OnSuccess(sprites =>
			{
				// The key is the enum member name from ToString, not its number as with most
				// sprite sets here.
				SetSprite(image, sprites, part.ToString());
			});
		}

		public static Task SetEquipmentTextureAsync(this RawImage image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEquipmentTextureAsync(imageId).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture);
			});
		}

		public static Task SetEquipmentThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetEquipmentThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetExpeditionBannerTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetExpeditionBannerTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetExpeditionDestinationIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetExpeditionDestinationIconAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetExpeditionDestinationUISpriteAsync(this Image image, AssetManager assetManager, string spriteName)
		{
			return assetManager.GetExpeditionDestinationUISpriteAsync().OnSuccess(sprites =>
			{
				// The sprite name is used as given, with no padding or prefix.
				SetSprite(image, sprites, spriteName);
			});
		}

		public static Task SetExpeditionReportTextureAsync(this RawImage image, AssetManager assetManager, string name, CancellationToken ct)
		{
			// The token goes to the loader as well and is checked again once the texture is back.
			return assetManager.GetExpeditionReportTextureAsync(name, ct).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture, true);
			});
		}

		public static Task SetFieldGroundAsync(this Image image, AssetManager assetManager, string assetName, CancellationToken ct, WorldType type = WorldType.Normal)
		{
			// The ground set is chosen by world type, Normal by default, and the chosen sprite is
			// also sized to its native size.
			return assetManager.GetFieldGroundsAsync(type).OnSuccess(sprites =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprites, assetName, true);
			});
		}

		public static Task<GameObject> CreateCrystalCastlePrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, WorldType type, CancellationToken ct)
		{
			return assetManager.GetCrystalCastleAsync(imageId, type).OnSuccess(prefab =>
			{
				// Checked after the load so a cancelled caller gets no new object under the
				// parent.
				ct.ThrowIfCancellationRequested();
				var go = prefab.Create(parent);

				return go;
			});
		}

		public static Task<GameObject> CreateObstacleObjectPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, WorldType type, CancellationToken ct)
		{
			return assetManager.GetObstacleObjectAsync(imageId, type).OnSuccess(prefab =>
			{
				ct.ThrowIfCancellationRequested();
				var go = prefab.Create(parent);

				return go;
			});
		}

		public static Task<GameObject> CreateFieldMarchPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetFieldMarchGameObjectAsync(imageId).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			});
		}

		public static Task<GameObject> CreateFieldCellPrefabAsync(this GameObject parent, AssetManager assetManager, string cellEffectorTypeName, WorldType worldType, CancellationToken ct)
		{
			return assetManager.GetFieldCellGameObjectAsync(cellEffectorTypeName, worldType).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			});
		}

		public static Task<GameObject> CreateFieldEffectPrefabAsync(this GameObject parent, AssetManager assetManager, string assetName, WorldType worldType, CancellationToken ct)
		{
			return assetManager.GetFieldEffectGameObjectAsync(assetName, worldType).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			});
		}

		/// <summary>
		/// Unlike the other field prefab methods, the token is also passed into the load call
		/// itself, besides being checked before the prefab is made.
		/// </summary>
		public static Task<GameObject> CreateFieldBossPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			// A world boss of the normal world: the only kind that the field had before world types.
			return assetManager.GetFieldBossGameObjectAsync(new Belsavio.Pages.Field.FieldCellBossImageInfo(imageId, FieldBossType.World, WorldType.Normal), ct).OnSuccess(go =>
			{
				ct.ThrowIfCancellationRequested();
				return go.Create(parent);
			});
		}

		public static Task SetFieldBossBannerAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetFieldBossBannerAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetFieldBossTypeIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetFieldBossTypeIconAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetFieldBossTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetFieldBossTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetFieldBossThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetFieldBossThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetHeroHeaderTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			// Id 0 hides the RawImage's GameObject and skips loading; the returned task is already
			// complete.
			if(imageId == 0)
			{
				image.gameObject.SetActive(false);
				return Task.CompletedTask;
			}

			return assetManager.GetHeroHeaderTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetHeroLargeThumbnailAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetHeroLargeThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetHeroSmallThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetHeroSmallThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetHeroUnlockThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetHeroUnlockThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetLoginBonusTitleTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetLoginBonusTitleTextureAsync(imageId).OnSuccess(texture =>
			{
				// Native size is applied, so the title takes the texture's own size.
				SetTexture(image, texture, true);
			});
		}

		public static Task SetMaterialTextureAsync(this RawImage image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetMaterialTextureAsync(imageId).OnSuccess(texture =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetTexture(texture);
			});
		}

		public static Task SetMaterialThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetMaterialThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetMovieBannerTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetMovieBannerTextureAsync(imageId).OnSuccess(texture =>
			{
				image.SetTexture(texture);
			});
		}

		public static Task SetNotificationIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetNotificationIconAsync().OnSuccess(sprites =>
			{
				// The whole notification icon set is loaded and one sprite picked by the padded
				// id; an id with no sprite hides the image.
				SetSprite(image, sprites, imageId.ToZeroPadding(5));
			});
		}

		public static Task SetNotificationTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetNotificationTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetQuestIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetQuestIconAsync(imageId).OnSuccess(sprites =>
			{
				// The set is loaded for this id, and the sprite inside it is picked by the same id
				// padded.
				SetSprite(image, sprites, imageId.ToZeroPadding(5));
			});
		}

		public static Task SetAbilityNodeIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetAbilityNodeIconsAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetResearchTreeIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetResearchTreeIconsAsync().OnSuccess(sprites =>
			{
				SetSprite(image, sprites, imageId.ToZeroPadding(5));
			});
		}

		public static Task SetValiantSkillTreeIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetValiantSkillTreeIconsAsync().OnSuccess(sprites =>
			{
				SetSprite(image, sprites, imageId.ToZeroPadding(5));
			});
		}

		public static Task<GameObject> SetSideMenuSaleIconPrefabAsync(this GameObject parent, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetSideMenuSaleIconPrefabAsync(imageId).OnSuccess(prefab =>
			{
				ct.ThrowIfCancellationRequested();
				return prefab.Create(parent);
			});
		}

		public static Task SetSideMenuWorldAbilityIconAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetSideMenuWorldAbilityIconAsync().OnSuccess(sprites =>
			{
				SetSprite(image, sprites, imageId.ToZeroPadding(5));
			});
		}

		public static Task SetSmithyCraftReportTextureAsync(this RawImage image, AssetManager assetManager, string name, CancellationToken ct)
		{
			return assetManager.GetSmithyCraftReportTextureAsync(name, ct).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetTexture(image, sprite, true);
			});
		}

		public static Task SetSoldierTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetSoldierTextureAsync(imageId).OnSuccess(texture =>
			{
				image.SetTexture(texture);
			});
		}

		public static Task SetSoldierThumbnailAsync(this Image image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetSoldierThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				SetSprite(image, sprite);
			});
		}

		public static Task SetSoldierTypeIconAsync(this Image image, AssetManager assetManager, SoldierType type)
		{
			return assetManager.GetSoldierTypeIconsAsync().OnSuccess(sprites =>
			{
				// The key is "Type_" followed by what ToZeroPadding(2) makes from the soldier
				// type's enum number.
				SetSprite(image, sprites, "Type_" + ((int)type).ToZeroPadding(2));
			});
		}

		public static Task SetSoldierTierIconAsync(this Image image, AssetManager assetManager, int tier)
		{
			return assetManager.GetSoldierTierIconsAsync().OnSuccess(sprites =>
			{
				// Tier keys follow the same shape as type keys, with the prefix "Tier_".
				SetSprite(image, sprites, "Tier_" + tier.ToZeroPadding(2));
			});
		}

		public static Task SetStartupPreloadBackgroundAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetStartupPreloadBackgroundAsync(imageId).OnSuccess(texture =>
			{
				image.SetTexture(texture);
			});
		}

		public static Task SetStartupTitleLogoSpriteAsync(this Image image, AssetManager assetManager)
		{
			return assetManager.GetStartupTitleLogoSpriteAsync().OnSuccess(sprite =>
			{
				image.SetSprite(sprite);
			});
		}

		public static Task SetResourceThumbnailAsync(this Image image, AssetManager assetManager, ParameterCode code, CancellationToken ct)
		{
			return assetManager.GetResourceThumbnailAsync(code).OnSuccess(thumbnail =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetSprite(thumbnail);
			});
		}

		public static Task SetRewardPlanTypeThumbnailAsync(this Image image, AssetManager assetManager, RewardPlanType type, CancellationToken ct)
		{
			return assetManager.GetRewardPlanTypeThumbnailAsync(type).OnSuccess(thumbnail =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetSprite(thumbnail);
			});
		}

		public static Task SetSystemThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetSystemThumbnailAsync(imageId).OnSuccess(thumbnail =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, thumbnail);
			});
		}

		/// <summary>
		/// type defaults to Common; grade and type together choose the sprite.
		/// </summary>
		public static Task SetThumbnailGradeSpriteAsync(this Image image, AssetManager assetManager, int grade, CancellationToken ct, ThumbnailBase.GradeSpriteType type = ThumbnailBase.GradeSpriteType.Common)
		{
			return assetManager.GetThumbnailGradeSpriteAsync(grade, type).OnSuccess(gradeSprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, gradeSprite);
			});
		}

		public static Task SetThumbnailLevelSpriteAsync(this Image image, AssetManager assetManager, int level, CancellationToken ct, ThumbnailBase.GradeSpriteType type = ThumbnailBase.GradeSpriteType.Common)
		{
			return assetManager.GetThumbnailLevelSpriteAsync(level, type).OnSuccess(levelSprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, levelSprite);
			});
		}

		public static Task<GameObject> SetThumbnailEffectObjectAsync(this GameObject parent, AssetManager assetManager, int level, CancellationToken ct)
		{
			return assetManager.GetThumbnailEffectObjectAsync(level).OnSuccess(prefab =>
			{
				ct.ThrowIfCancellationRequested();
				return prefab.Create(parent);
			});
		}

		public static Task SetClosedTreasureBoxTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			return assetManager.GetTreasureBoxTextureAsync(imageId).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetOpenedTreasureBoxTextureAsync(this RawImage image, AssetManager assetManager, int imageId)
		{
			// Asks for imageId + 10000 where the closed texture method asks for imageId itself, so
			// id 5 loads texture 10005 here and 5 there.
			return assetManager.GetTreasureBoxTextureAsync(imageId + 10000).OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetTreasureBoxThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetTreasureBoxThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetUserThumbnailAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetUserThumbnailAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				SetSprite(image, sprite);
			});
		}

		public static Task SetValiantLevelupTextureAsync(this RawImage image, AssetManager assetManager)
		{
			return assetManager.GetValiantLevelupTextureAsync().OnSuccess(texture =>
			{
				SetTexture(image, texture);
			});
		}

		public static Task SetValiantSuiteSymbolIconAsync(this Image image, AssetManager assetManager, int imageId, EquipmentSuiteSymbolCategoryType type)
		{
			return assetManager.GetValiantSuiteSymbolIconAsync(imageId, type).OnSuccess(texture =>
			{
				// A sprite set is loaded per id and suite category, then the sprite is picked from
				// it by the same id padded.
				SetSprite(image, texture, imageId.ToZeroPadding(5));
			});
		}

		public static Task SetVipIconAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetVipIconAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetSprite(sprite);
			});
		}

		public static Task SetVipSmallIconAsync(this Image image, AssetManager assetManager, int imageId, CancellationToken ct)
		{
			return assetManager.GetVipSmallIconAsync(imageId).OnSuccess(sprite =>
			{
				ct.ThrowIfCancellationRequested();
				image.SetSprite(sprite);
			});
		}

		/// <summary>
		/// Chooses an icon by reward kind; a null reward throws NullReferenceException on the
		/// Discriminator read.
		/// </summary>
		public static Task SetRewardIconAsync(this Image image, AssetManager assetManager, RewardPlan reward)
		{
			switch(reward.Discriminator)
			{
				case RewardPlanType.MergedEquipment:
				case RewardPlanType.SimpleEquipment:
				case RewardPlanType.MasterSimpleEquipment:
				case RewardPlanType.MasterMergedEquipment:
				{
					// Equipment rewards return a completed task and leave the image as it was.
					return Task.CompletedTask;
				}
				case RewardPlanType.Exp:
					return image.SetParameterCodeIconAsync(assetManager, ParameterCode.Exp);
				case RewardPlanType.Resource:
					// The Resource case relies on the reward being a RewardPlanResource; the cast
					// throws InvalidCastException if not.
					return image.SetParameterCodeIconAsync(assetManager, ((RewardPlanResource)reward).ParameterCode);
				case RewardPlanType.FriendshipPoint:
					return image.SetParameterCodeIconAsync(assetManager, ParameterCode.FriendshipPoint);
				default:
				{
					// Other kinds throw from this call itself rather than through a returned task,
					// so callers see the exception at the call site.
					throw new NotSupportedException();
				}
			}
		}

		public static void SetSprite(this Image image, IEnumerable<Sprite> sprites, string name, bool setNativeSize = false)
		{
			// The first sprite with a matching name wins when names repeat; no match gives null,
			// which hides the image. A null sprite set throws ArgumentNullException here, before
			// the image is checked.
			var sprite = sprites.FirstOrDefault(x => x.name == name);
			
			SetSprite(image, sprite, setNativeSize);
		}

		public static void SetSprite(this Image image, Sprite sprite, bool setNativeSize = false)
		{
			// UnityEngine.Object overrides ==, so a destroyed Image also counts as null and the
			// call does nothing.
			if(image == null) return;

			if(sprite != null)
			{
				// activeSelf reads only the object's own flag; an inactive parent still keeps the
				// image hidden after this.
				if(!image.gameObject.activeSelf)
				{
					image.gameObject.SetActive(true);
				}

				image.sprite = sprite;

				if(setNativeSize)
				{
					image.SetNativeSize();
				}
			}
			else
			{
				// The sprite is cleared before hiding, so later turning the object on without a
				// new sprite shows no old icon.
				image.sprite = null;

				if(image.gameObject.activeSelf)
				{
					image.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Unlike SetSprite, this activates the object every time a texture is given and also
		/// forces the colour's alpha to 1.
		/// </summary>
		public static void SetTexture(this RawImage image, Texture2D texture, bool setNativeSize = false)
		{
			if(image == null) return;

			if(texture != null)
			{
				image.gameObject.SetActive(true);
				image.texture = texture;

				if(setNativeSize)
				{
					image.SetNativeSize();
				}

				// Color is a struct, so it is copied, changed and assigned back; the red, green
				// and blue channels keep their values.
				var color = image.color;
				color.a = 1.0f;
				image.color = color;
			}
			else
			{
				// Only the object is hidden; the old texture stays assigned to the RawImage.
				image.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Each member's value is the image id that SetDramaActorPrefabAsync passes on after
		/// casting to int.
		/// </summary>
		public enum ActorName : int
		{
			Lulu = 2,
			Nana = 3,
			Ignis = 7,
			Eleanor = 10,
			Patty = 19,
			Rutile = 20,
			Conrad = 45,
			Cecile = 93,
		}

		/// <summary>
		/// The image that GenerateValooForShare made last: the hero's large picture, which the share dialog shows.
		/// </summary>
		public static Sprite ValooShareImage { get; private set; }

		/// <summary>
		/// Makes the image to share of the hero, then calls back with whether it could; no hero, or no picture of
		/// it, gives false.
		/// </summary>
		public static void GenerateValooForShare(Valiant valoo, Action<bool> onGenerated)
		{
			// A null hero reports false right away and leaves ValooShareImage unchanged.
			if (valoo == null)
			{
				onGenerated(false);
				return;
			}
			// Loads through the AssetManager of Belsavio.Pages.MainScene.Current instead of taking
			// one as a parameter like the other methods.
			Belsavio.Pages.MainScene.Current.AssetManager.GetHeroLargeThumbnailAsync(valoo.ImageId).Then(t =>
			{
				// Only a load that ran to completion gives a sprite; a faulted or cancelled load
				// sets the property to null, dropping any earlier image, and a completed load with
				// a null result also reports false.
				ValooShareImage = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
				onGenerated(ValooShareImage != null);
			}).FireAndForget();
		}
	}
}
