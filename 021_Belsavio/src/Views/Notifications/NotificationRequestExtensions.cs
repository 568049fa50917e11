/*
 * Turns queued notification requests into Notification objects for the notification log. Format
 * walks the requests lazily and hands each one to FormatOrDefault, which picks a formatter by the
 * request's runtime type. Each formatter builds a localized title and description from
 * ScriptLocalization terms, plus a sound, image or voice. Requests with no matching formatter, and
 * cases a formatter rejects, come back as null and are dropped from the sequence. The recording
 * setting switches several messages to wording without map coordinates, and the vibration manager
 * is consulted only for finished jobs; two delegates are cached in static fields on first use and
 * shared by later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages;
using Belsavio.Pages.SuspensionManagement;
using WelneLio;

namespace Belsavio.Views.Notifications
{
	/// <summary>
	/// Holds no state apart from the two cached delegates below; every formatter is private and
	/// reached only through the Format chain.
	/// </summary>
	public static class NotificationRequestExtensions
	{
		/// <summary>
		/// Cached on the first FormatPositionSend call and reused afterwards; it wraps one
		/// formatted position in angle brackets.
		/// </summary>
		private static Func<GlobalPosition, string> positionFormatter;

		/// <summary>
		/// Cached on the first FormatBuyPointShopItem call; it joins two price texts with the
		/// localized "and" format, so it is used as an Aggregate step.
		/// </summary>
		private static Func<string, string, string> priceJoiner;

		/// <summary>お知らせのログに格納するフォーマットをフォーマットします。</summary>
		public static IEnumerable<Notification> Format(this IEnumerable<NotificationRequest> rs, VibrationManager vibration, RecordingSetting recording)
		{
			// A lazy iterator: nothing is formatted until the caller enumerates, and enumerating
			// twice formats every request again and builds new Notification objects. A null
			// request reaches FormatOrDefault, where every as-test fails and null comes back, so
			// it is skipped.
			foreach (NotificationRequest x in rs)
			{
				Notification p = FormatOrDefault(x, vibration, recording);
				// Null here means the request kind has no formatter or its formatter chose not to
				// log it, for example an enemy march or a Raw entry in recording mode.
				if (p != null)
				{
					yield return p;
				}
			}

			yield break;
		}

		/// <summary>
		/// Dispatch by runtime type, tried in the order written; the first as-test that succeeds
		/// wins, so a request class deriving from another listed class would be caught by whichever
		/// comes first. Only the job-finish formatter receives the vibration manager, and only it
		/// and the raw formatter see the recording setting.
		/// </summary>
		private static Notification FormatOrDefault(NotificationRequest r, VibrationManager vibration, RecordingSetting recording)
		{
			NotificationJobFinish notificationJobFinish = r as NotificationJobFinish;
			if (notificationJobFinish != null)
			{
				return FormatJobFinish(notificationJobFinish, vibration, recording);
			}
			NotificationConsumableUse notificationConsumableUse = r as NotificationConsumableUse;
			if (notificationConsumableUse != null)
			{
				return FormatConsumableUse(notificationConsumableUse);
			}
			NotificationRequestAllianceHelp notificationRequestAllianceHelp = r as NotificationRequestAllianceHelp;
			if (notificationRequestAllianceHelp != null)
			{
				return FormatRequestAllianceHelp();
			}
			NotificationReceiveAllianceHelp notificationReceiveAllianceHelp = r as NotificationReceiveAllianceHelp;
			if (notificationReceiveAllianceHelp != null)
			{
				return FormatReceiveAllianceHelp();
			}
			NotificationCollectPlayerMissionReward notificationCollectPlayerMissionReward = r as NotificationCollectPlayerMissionReward;
			if (notificationCollectPlayerMissionReward != null)
			{
				return FormatCollectPlayerMissionReward(notificationCollectPlayerMissionReward);
			}
			NotificationCollectQuestReward notificationCollectQuestReward = r as NotificationCollectQuestReward;
			if (notificationCollectQuestReward != null)
			{
				return FormatCollectQuestReward(notificationCollectQuestReward);
			}
			NotificationCollectGalleryQuestReward notificationCollectGalleryQuestReward = r as NotificationCollectGalleryQuestReward;
			if (notificationCollectGalleryQuestReward != null)
			{
				return FormatCollectGalleryQuestReward(notificationCollectGalleryQuestReward);
			}
			NotificationCollectVipRankReward notificationCollectVipRankReward = r as NotificationCollectVipRankReward;
			if (notificationCollectVipRankReward != null)
			{
				return FormatCollectVipRankReward(notificationCollectVipRankReward);
			}
			NotificationValiantLeveledUp notificationValiantLeveledUp = r as NotificationValiantLeveledUp;
			if (notificationValiantLeveledUp != null)
			{
				return FormatValiantLeveledUp(notificationValiantLeveledUp);
			}
			NotificationRaw notificationRaw = r as NotificationRaw;
			if (notificationRaw != null)
			{
				// Raw requests already carry a finished Notification; only RawData is passed on,
				// so the result is that object unchanged, rewritten or replaced by null.
				return FormatRaw(notificationRaw.RawData, recording);
			}
			NotificationRequestFieldBossHelp notificationRequestFieldBossHelp = r as NotificationRequestFieldBossHelp;
			if (notificationRequestFieldBossHelp != null)
			{
				// The field boss master alone is passed on; its name and level fill the
				// description.
				return FormatReceiveFieldBossHelp(notificationRequestFieldBossHelp.FieldBoss);
			}
			NotificationRequestSellEquipment notificationRequestSellEquipment = r as NotificationRequestSellEquipment;
			if (notificationRequestSellEquipment != null)
			{
				return FormatSellEquipment(notificationRequestSellEquipment);
			}
			NotificationOpenSystemGiftReward notificationOpenSystemGiftReward = r as NotificationOpenSystemGiftReward;
			if (notificationOpenSystemGiftReward != null)
			{
				return FormatOpenSystemGiftReward(notificationOpenSystemGiftReward);
			}
			NotificationFirstReadingFirstSituation notificationFirstReadingFirstSituation = r as NotificationFirstReadingFirstSituation;
			if (notificationFirstReadingFirstSituation != null)
			{
				return FormatFirstReadingFirstSituation(notificationFirstReadingFirstSituation);
			}
			NotificationReceiveCityNpcRewards notificationReceiveCityNpcRewards = r as NotificationReceiveCityNpcRewards;
			if (notificationReceiveCityNpcRewards != null)
			{
				return FormatNotificationReceiveCityNpcRewards(notificationReceiveCityNpcRewards);
			}
			NotificationBookmarkAdd notificationBookmarkAdd = r as NotificationBookmarkAdd;
			if (notificationBookmarkAdd != null)
			{
				return FormatNotificationBookmarkAdd();
			}
			NotificationCraftEquipmentReward notificationCraftEquipmentReward = r as NotificationCraftEquipmentReward;
			if (notificationCraftEquipmentReward != null)
			{
				return FormatCraftEquipmentReward(notificationCraftEquipmentReward);
			}
			NotificationPositionSend notificationPositionSend = r as NotificationPositionSend;
			if (notificationPositionSend != null)
			{
				return FormatPositionSend(notificationPositionSend);
			}
			NotificationBuildingMove notificationBuildingMove = r as NotificationBuildingMove;
			if (notificationBuildingMove != null)
			{
				return FormatBuildingMove(notificationBuildingMove);
			}
			NotificationPromoteRallyAttack notificationPromoteRallyAttack = r as NotificationPromoteRallyAttack;
			if (notificationPromoteRallyAttack != null)
			{
				return FormatPromoteRallyAttack(notificationPromoteRallyAttack);
			}
			NotificationBuyPointShopItem notificationBuyPointShopItem = r as NotificationBuyPointShopItem;
			if (notificationBuyPointShopItem != null)
			{
				return FormatBuyPointShopItem(notificationBuyPointShopItem);
			}
			NotificationVisitingLimitForColosseumWorld notificationVisitingLimitForColosseumWorld = r as NotificationVisitingLimitForColosseumWorld;
			if (notificationVisitingLimitForColosseumWorld != null)
			{
				return FormatVisitingLimitForColosseumWorld(notificationVisitingLimitForColosseumWorld);
			}
			// Request types with no branch above produce no log entry.
			return null;
		}

		/// <summary>
		/// All outputs start at empty text, no sound, no voice and no vibration; each job case
		/// overwrites what it needs, and a case that returns null suppresses the entry entirely.
		/// </summary>
		private static Notification FormatJobFinish(NotificationJobFinish p, VibrationManager vibration, RecordingSetting recording)
		{
			string title = string.Empty;
			string description = string.Empty;
			NotificationSoundType notificationSoundType = NotificationSoundType.None;
			VoiceType voiceType = VoiceType.Nil;
			bool isVibrate = false;
			// Equal start and finish dates mean the job completed instantly, and such jobs never
			// vibrate: with tookTime false the isVibrate expressions below short-circuit to false
			// without asking the vibration manager.
			bool tookTime = p.Job.StartDate != p.Job.FinishDate;
			switch (p.Job.Discriminator)
			{
			case JobType.Building:
			{
				JobBuilding jobBuilding = p.Job as JobBuilding;
				BuildingOutline building = jobBuilding.Building;
				// A null IsDeleting counts as a normal build rather than a demolition; the
				// demolition branch sets its own sound and leaves the voice at Nil.
				bool? isDeleting = jobBuilding.IsDeleting;
				if (isDeleting != null && isDeleting.Value)
				{
					title = ScriptLocalization.TermDefinition_NotificationRequest.DestructionComplete;
					description = ScriptLocalization.TermDefinition_NotificationRequest.DestroyedBuilding;
					notificationSoundType = NotificationSoundType.DeleteBuildingCompleted;
				}
				else
				{
					// Grade 0 is reported as a fresh construction; any other grade reports that
					// grade, e.g. Grade 3 gives the level-up text with 3.
					if (building.Grade == 0)
					{
						title = ScriptLocalization.TermDefinition_NotificationRequest.ConstructionComplete;
						description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.FinishedBuildingFormat, building.BuildingMaster.Name);
					}
					else
					{
						title = ScriptLocalization.TermDefinition_NotificationRequest.LevelUpComplete;
						description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.LevelWasSetToFormat, building.BuildingMaster.Name, building.Grade);
					}
					notificationSoundType = NotificationSoundType.CreateBuildingCompleted;
					voiceType = VoiceType.Built;
				}
				// Demolition and construction share the same vibration setting.
				isVibrate = (tookTime && vibration.IsVibration(VibrationType.JobBuildingCompleted));
				break;
			}
			case JobType.SoldierCreation:
			{
				JobSoldierCreation jobSoldierCreation = p.Job as JobSoldierCreation;
				Troops troops = jobSoldierCreation.Troops;
				// The first soldier's master supplies the name and type for the whole batch, so
				// the troops need at least one soldier; First throws on an empty sequence.
				SoldierMaster soldierMaster = troops.Soldiers.First<Soldier>().SoldierMaster;
				title = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.SoldierCompleteFormat, soldierMaster.Name, soldierMaster.Type.FormatCreationJobName());
				// The count comes from jobSoldierCreation.Soldier.Quantity, not from the troop
				// total that the healing case uses.
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.SoldierTrainingFormat, new object[]
				{
					soldierMaster.Name,
					jobSoldierCreation.Soldier.Quantity,
					soldierMaster.Type.FormatUnitNotation(),
					soldierMaster.Type.FormatCreationJobName()
				});
				notificationSoundType = NotificationSoundType.CreateSoldierCompleted;
				break;
			}
			case JobType.March:
			{
				JobMarch jobMarch = p.Job as JobMarch;
				// Enemy marches and exploration marches produce no log entry.
				if (jobMarch.IsEnemy)
				{
					return null;
				}
				if (jobMarch.MarchType == MarchType.Explore)
				{
					return null;
				}
				// RallyMarshal notifies at the start of the march, every other march type on
				// completion, so the title suffix differs.
				title = jobMarch.MarchType.Format() + ((jobMarch.MarchType == MarchType.RallyMarshal) ? ScriptLocalization.TermDefinition_NotificationRequest.Start : ScriptLocalization.TermDefinition_Common.Complete);
				if (jobMarch.MarchType == MarchType.RallyMarshal)
				{
					// Whether coordinates appear is decided inside DestinationInfo.Format from the
					// recording flag.
					description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.StartMarchingFormat, jobMarch.DestinationInfo.Format(recording.IsRecordingMode), jobMarch.MarchType.Format());
				}
				else
				{
					// In recording mode the arrival text omits the destination coordinates.
					if (recording.IsRecordingMode)
					{
						description = ScriptLocalization.TermDefinition_NotificationRequest.ArrivedAtDestination;
					}
					else
					{
						description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ArrivedAtFormat, jobMarch.Destination.X, jobMarch.Destination.Y);
					}
				}
				if (jobMarch.MarchType != MarchType.Scout)
				{
					notificationSoundType = NotificationSoundType.MarchCompleted;
				}
				else
				{
					// Scout marches use their own sound; all other marches share MarchCompleted.
					notificationSoundType = NotificationSoundType.Scout;
				}
				// Only Go marches can vibrate; every other march type keeps isVibrate false.
				if (jobMarch.MarchType == MarchType.Go)
				{
					isVibrate = (tookTime && vibration.IsVibration(VibrationType.JobMarchGoBackCompleted));
				}
				break;
			}
			case JobType.Collection:
			{
				JobCollection jobCollection = p.Job as JobCollection;
				title = ScriptLocalization.TermDefinition_NotificationRequest.GatheringComplete;
				// In recording mode the gathering position and the resource kind are both left
				// out.
				if (recording.IsRecordingMode)
				{
					description = ScriptLocalization.TermDefinition_NotificationRequest.FinishedGatheringAndStartedToReturn;
				}
				else
				{
					description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.FinishedGatheringFromAndStartedToReturnFormat, jobCollection.Position.X, jobCollection.Position.Y, jobCollection.StartResource.Code.Format());
				}
				notificationSoundType = NotificationSoundType.MarchCompleted;
				break;
			}
			case JobType.Healing:
			{
				// Healing reads Troops from the base job without a cast; the first soldier's
				// master names the type, so at least one soldier is needed, while GetQuantity
				// supplies the count across the whole troop.
				Troops troops = p.Job.Troops;
				SoldierMaster soldierMaster = troops.Soldiers.First<Soldier>().SoldierMaster;
				title = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.HealingCompleteFormat, soldierMaster.Type.FormatHealingJobName());
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.SoldierHealingFormat, new object[]
				{
					soldierMaster.Type.FormatGroupName(),
					p.Job.Troops.GetQuantity().ToSeparateString(),
					soldierMaster.Type.FormatUnitNotation(),
					soldierMaster.Type.FormatHealingJobName()
				});
				notificationSoundType = NotificationSoundType.CreateSoldierCompleted;
				break;
			}
			case JobType.Research:
			{
				JobResearch jobResearch = p.Job as JobResearch;
				AbilityNodeMaster abilityNodeMaster = jobResearch.AbilityNodeMaster;
				title = ScriptLocalization.TermDefinition_NotificationRequest.ResearchComplete;
				// The message shows one more than the job's Grade, e.g. Grade 4 prints level 5.
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.CompletedLevelResearchFormat, abilityNodeMaster.Name, jobResearch.Grade + 1);
				notificationSoundType = NotificationSoundType.UpgradeResearchCompleted;
				voiceType = VoiceType.Researched;
				isVibrate = (tookTime && vibration.IsVibration(VibrationType.JobResearchCompleted));
				break;
			}
			case JobType.CreateEquipment:
			{
				// A direct cast, so a job whose Discriminator says CreateEquipment but whose type
				// differs throws InvalidCastException instead of yielding null.
				JobCreateEquipment jobCreateEquipment = (JobCreateEquipment)p.Job;
				title = ScriptLocalization.TermDefinition_NotificationRequest.EquipmentCreationComplete;
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.CraftOfCompleteFormat, jobCreateEquipment.Format());
				notificationSoundType = NotificationSoundType.CraftCompleted;
				isVibrate = (tookTime && vibration.IsVibration(VibrationType.JobCraftEquipmentCompleted));
				break;
			}
			case JobType.UpgradeEquipment:
			{
				JobUpgradeEquipment jobUpgradeEquipment = (JobUpgradeEquipment)p.Job;
				// Evolution and enhancement differ only in wording; both use the craft sound and
				// the same vibration setting.
				if (jobUpgradeEquipment.EquipmentRecipeMaster.IsEvolution)
				{
					title = ScriptLocalization.TermDefinition_NotificationRequest.EquipmentEvolutionComplete;
					description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.EvolutionOfCompleteFormat, jobUpgradeEquipment.Format());
				}
				else
				{
					title = ScriptLocalization.TermDefinition_NotificationRequest.EquipmentEnhanceComplete;
					description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.EnhanceOfCompleteFormat, jobUpgradeEquipment.Format());
				}
				notificationSoundType = NotificationSoundType.CraftCompleted;
				isVibrate = (tookTime && vibration.IsVibration(VibrationType.JobCraftEquipmentCompleted));
				break;
			}
			case JobType.RallyPreparation:
			{
				JobRallyPreparation jobRallyPreparation = p.Job as JobRallyPreparation;
				title = ScriptLocalization.TermDefinition_NotificationRequest.RallyComplete;
				PositionIndex destination = jobRallyPreparation.Destination;
				// The Invalid check comes before the recording check, so an invalid destination
				// gives the rally-attack text in both modes; a valid destination is shown only
				// outside recording mode.
				if (destination == PositionIndex.Invalid)
				{
					description = ScriptLocalization.TermDefinition_NotificationRequest.StartedRallyAttack;
				}
				else if (recording.IsRecordingMode)
				{
					description = ScriptLocalization.TermDefinition_NotificationRequest.StartedMarch;
				}
				else
				{
					description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.StartedToMarchTowardFormat, destination.Format());
				}
				notificationSoundType = NotificationSoundType.March;
				break;
			}
			// Expedition sets only text; sound, voice and vibration keep their defaults.
			case JobType.Expedition:
				title = ScriptLocalization.TermDefinition_NotificationRequest.ExpeditionPreparationComplete;
				description = ScriptLocalization.TermDefinition_NotificationRequest.ExpeditionPreparationCompleteDescription;
				break;
			// These job types are never logged; returning here skips building the
			// NotificationInformation.
			case JobType.RallyMarch:
			case JobType.SoldierTransfork:
			case JobType.WisewomanFuture:
			case JobType.WisewomanSkill:
			case JobType.WisewomanStatus:
			case JobType.CollectPlayerMissionReward:
				return null;
			}
			// Job types not named in the switch fall out of it with empty title and description
			// and still produce an entry; the voice enum is stored as its integer value.
			return new NotificationInformation
			{
				Title = title,
				Description = description,
				RelatedJob = p.Job,
				NotificationSoundType = notificationSoundType,
				VoiceId = (int)voiceType,
				IsVibrate = isVibrate
			};
		}

		/// <summary>
		/// The title shows the raw count used, while the description multiplies the per-unit values
		/// by that count.
		/// </summary>
		private static Notification FormatConsumableUse(NotificationConsumableUse p)
		{
			return new NotificationInformation
			{
				Title = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.UsedOfFormat, p.Master.Info.Name, p.Quantity),
				Description = FormatConsumableUseDescription(p),
				ImageId = 12
			};
		}

		private static string FormatConsumableUseDescription(NotificationConsumableUse p)
		{
			// The consumable's type decides which value master the description reads.
			switch (p.Master.Code.Type)
			{
			case ConsumableType.Acquisition:
			{
				ParameterCode parameterCode = p.Master.Code.ParameterCode;
				// Energy and Life use the recovery wording, every other parameter the gain
				// wording.
				string arg = (parameterCode == ParameterCode.Energy || parameterCode == ParameterCode.Life) ? ScriptLocalization.TermDefinition_NotificationRequest.Recovery : ScriptLocalization.TermDefinition_Common.Gain;
				// The cast assumes Acquisition consumables always carry an acquisition value master;
				// any other value type throws here.
				ConsumableValueMasterAcquisition consumableValueMasterAcquisition = (ConsumableValueMasterAcquisition)p.Master.ValueMaster;
				// The per-unit quantity is multiplied by the number used, e.g. 500 per item with 3
				// items gives 1500 before ToSeparateString formats it.
				return string.Format(ScriptLocalization.TermDefinition_NotificationRequest.LifeRecoveryOrEnergyGainFormat, parameterCode.Format(), (consumableValueMasterAcquisition.Quantity * p.Quantity).ToSeparateString(), arg);
			}
			case ConsumableType.Shortening:
			{
				ConsumableValueMasterShortening consumableValueMasterShortening = (ConsumableValueMasterShortening)p.Master.ValueMaster;
				// The seconds are multiplied before conversion to double, e.g. 300 seconds per
				// item with 2 items gives 600 seconds, a TimeSpan of 10 minutes.
				return string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ShortenFormat, TimeSpan.FromSeconds((double)(consumableValueMasterShortening.ShorteningSeconds * p.Quantity)).Format());
			}
			// Consumable types other than Acquisition and Shortening get an empty description.
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Fixed text with no request data; sending and receiving help share the same image id.
		/// </summary>
		private static Notification FormatRequestAllianceHelp()
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.HelpRequest,
				Description = ScriptLocalization.TermDefinition_NotificationRequest.SentHelpRequestToAllianceMember,
				ImageId = 4
			};
		}

		/// <summary>
		/// Fixed text only, like the sending side.
		/// </summary>
		private static Notification FormatReceiveAllianceHelp()
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.ExecuteHelp,
				Description = ScriptLocalization.TermDefinition_NotificationRequest.HelpedAllianceMember,
				ImageId = 4
			};
		}

		/// <summary>
		/// The description combines the boss name and level from the field boss master.
		/// </summary>
		private static Notification FormatReceiveFieldBossHelp(FieldBossMaster fieldBoss)
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.ReinforcementRequest,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.RequestedHelpToFightLevelAllianceMemberFormat, fieldBoss.Name, fieldBoss.Level),
				ImageId = 5
			};
		}

		/// <summary>
		/// The four reward-collection formatters share this shape: the reward list becomes one
		/// text, the title is GainedReward and image id 10, and only the description term differs.
		/// </summary>
		private static Notification FormatCollectPlayerMissionReward(NotificationCollectPlayerMissionReward mission)
		{
			string arg = CreateRewardsMessage(mission.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.GainedReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.PlayerMissionCompleteRewardFormat, arg),
				ImageId = 10
			};
		}

		private static Notification FormatCollectQuestReward(NotificationCollectQuestReward p)
		{
			string arg = CreateRewardsMessage(p.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.GainedReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedQuestCompletionRewardFormat, arg),
				ImageId = 10
			};
		}

		private static Notification FormatCollectGalleryQuestReward(NotificationCollectGalleryQuestReward r)
		{
			string arg = CreateRewardsMessage(r.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.GainedReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedGalleryQuestCompletionRewardFormat, arg),
				ImageId = 10
			};
		}

		private static Notification FormatCollectVipRankReward(NotificationCollectVipRankReward p)
		{
			string arg = CreateRewardsMessage(p.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.GainedReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceiveRankRewardFormat, arg),
				ImageId = 10
			};
		}

		/// <summary>
		/// The level is read from the Valiant when formatting runs, so it reflects that object's
		/// state at enumeration time.
		/// </summary>
		private static Notification FormatValiantLeveledUp(NotificationValiantLeveledUp p)
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.HeroLevelUp,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.HeroLevelReachedFormat, p.Valiant.Level),
				ImageId = 12
			};
		}

		private static Notification FormatSellEquipment(NotificationRequestSellEquipment x)
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.SellItem,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.SoldItemFormat, x.Equipment.Name),
				ImageId = 12
			};
		}

		/// <summary>
		/// Apart from the job-finish formatter, this is the only formatter that sets a VoiceId.
		/// </summary>
		private static Notification FormatOpenSystemGiftReward(NotificationOpenSystemGiftReward p)
		{
			string arg = CreateRewardsMessage(p.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_Common.GainedReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedGiftFormat, arg),
				ImageId = 11,
				VoiceId = 11
			};
		}

		/// <summary>
		/// The rewards come from the master record the request points to, not from the request
		/// itself.
		/// </summary>
		private static Notification FormatFirstReadingFirstSituation(NotificationFirstReadingFirstSituation f)
		{
			string arg = CreateRewardsMessage(f.Master.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.GainedGuideReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedRewardFormat, arg),
				ImageId = 12,
				NotificationSoundType = NotificationSoundType.AcquiredReward
			};
		}

		/// <summary>
		/// IsBonus picks the title only; the description uses the same reward term as the guide and
		/// craft reward formatters.
		/// </summary>
		private static Notification FormatNotificationReceiveCityNpcRewards(NotificationReceiveCityNpcRewards p)
		{
			string arg = CreateRewardsMessage(p.Rewards);
			NotificationInformation notificationInformation = new NotificationInformation();
			string title;
			if (p.IsBonus)
			{
				title = ScriptLocalization.TermDefinition_NotificationRequest.GainedBonusReward;
			}
			else
			{
				title = ScriptLocalization.TermDefinition_NotificationRequest.GainedConversationReward;
			}
			notificationInformation.Title = title;
			notificationInformation.Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedRewardFormat, arg);
			notificationInformation.ImageId = 12;
			notificationInformation.NotificationSoundType = NotificationSoundType.AcquiredReward;
			return notificationInformation;
		}

		/// <summary>
		/// Fixed text; the request carries nothing used here.
		/// </summary>
		private static Notification FormatNotificationBookmarkAdd()
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.CreateBookmark,
				Description = ScriptLocalization.TermDefinition_NotificationRequest.BookmarkHasBeenCreated,
				ImageId = 12
			};
		}

		/// <summary>
		/// The reward list is joined by CreateRewardsMessage into the description.
		/// </summary>
		private static Notification FormatCraftEquipmentReward(NotificationCraftEquipmentReward p)
		{
			string arg = CreateRewardsMessage(p.Rewards);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.EquipmentReceiveReward,
				Description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ReceivedRewardFormat, arg),
				ImageId = 12
			};
		}

		/// <summary>
		/// In recording mode, raw entries of type Raw are dropped entirely (null is filtered out by
		/// Format), and Alert entries get a fixed description so no position leaks; all
		/// other raw entries pass through unchanged. Note the passed-in object itself is modified,
		/// not a copy made here.
		/// </summary>
		private static Notification FormatRaw(Notification p, RecordingSetting recording)
		{
			// Outside recording mode every raw notification, of every type, is returned as
			// received.
			if (recording.IsRecordingMode)
			{
				NotificationType discriminator = p.Discriminator;
				if (discriminator != NotificationType.Raw)
				{
					if (discriminator == NotificationType.Alert)
					{
						p.Description = ScriptLocalization.TermDefinition_NotificationRequest.YouAreAboutToBeAttackedOrScouted;
					}
				}
				else
				{
					p = null;
				}
			}
			return p;
		}

		/// <summary>
		/// Joins reward names with ", ", adding "+quantity" when more than one was given; e.g. A
		/// with quantity 1 and B with quantity 3 give "A, B+3". An empty list gives an empty
		/// string.
		/// </summary>
		private static string CreateRewardsMessage(IEnumerable<RewardPlan> rewards)
		{
			string text = string.Empty;
			foreach (RewardPlan rewardPlan in rewards)
			{
				// The separator depends on the text built so far, so if the first entry's display
				// name is empty no comma goes before the second.
				if (!string.IsNullOrEmpty(text))
				{
					text += ", ";
				}
				string entry = rewardPlan.GetDisplayName();
				// Quantities of 1 or less, including 0, show the name alone.
				if (rewardPlan.Quantity > 1L)
				{
					entry = entry + "+" + rewardPlan.Quantity;
				}
				text += entry;
			}
			return text;
		}

		/// <summary>
		/// Each position is wrapped in angle brackets and the results joined with ", ", e.g. two
		/// positions give "&lt;p1&gt;, &lt;p2&gt;" inside the chat message text.
		/// </summary>
		private static Notification FormatPositionSend(NotificationPositionSend p)
		{
			Func<GlobalPosition, string> selector;
			// Lazy creation of the cached formatter; later calls skip the lambda and reuse the
			// field.
			if ((selector = NotificationRequestExtensions.positionFormatter) == null)
			{
				selector = (NotificationRequestExtensions.positionFormatter = ((GlobalPosition x) => "<" + x.Format() + ">"));
			}
			string[] positions = p.Positions.Select(selector).ToArray<string>();
			string positionsText = string.Join(", ", positions);
			string description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.SentMessageToAllianceChatRegardingCoordinateFormat, positionsText);
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.SendCoordinateToAllianceChat,
				Description = description,
				ImageId = 12
			};
		}

		private static Notification FormatBuildingMove(NotificationBuildingMove p)
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.MoveBuilding,
				Description = ScriptLocalization.TermDefinition_NotificationRequest.BuildingHasBeenMoved,
				ImageId = 12
			};
		}

		private static Notification FormatPromoteRallyAttack(NotificationPromoteRallyAttack p)
		{
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.PrepareRally,
				Description = ScriptLocalization.TermDefinition_NotificationRequest.StartedToPrepareForRallyAttack,
				ImageId = 12
			};
		}

		private static Notification FormatBuyPointShopItem(NotificationBuyPointShopItem p)
		{
			Func<string, string, string> aggregator;
			if ((aggregator = NotificationRequestExtensions.priceJoiner) == null)
			{
				// Aggregate folds pairwise from the left, so three prices A, B and C become the
				// format applied to (format of A and B) and C.
				aggregator = (NotificationRequestExtensions.priceJoiner = ((string a, string x) => string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ConcatenateWithAndFormat, a, x)));
			}
			// This lambda captures p for the quantity, so it is built on every call unlike the
			// cached joiner. Aggregate without a seed throws on an empty ActualPrices; a single
			// price is returned as is without calling the joiner. E.g. a price of 10 with quantity
			// 2 prints 20.
			string pricesText = p.Item.Info.ActualPrices.Select(delegate(ParameterIndexedValue x)
			{
				return string.Format(ScriptLocalization.TermDefinition_NotificationRequest.MedalPriceFormat, x.Code.Format(), x.Value * p.Quantity);
			}).Aggregate(aggregator);
			// The single reward is wrapped in a one-element array so the shared reward text
			// builder, with its "+quantity" suffix, can be reused.
			string rewardText = CreateRewardsMessage(new RewardPlan[]
			{
				p.Item.Info.Reward
			});
			string description;
			// An ItemShop reward uses the "unlocked with" wording; any other reward kind uses the
			// "exchanged with" wording.
			if (p.Item.Info.Reward.Discriminator == RewardPlanType.ItemShop)
			{
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.UnlockedWithFormat, pricesText, rewardText);
			}
			else
			{
				description = string.Format(ScriptLocalization.TermDefinition_NotificationRequest.ExchangedWithFormat, pricesText, rewardText);
			}
			return new NotificationInformation
			{
				Title = ScriptLocalization.TermDefinition_NotificationRequest.ExchangeMedal,
				Description = description,
				ImageId = 12
			};
		}

		/// <summary>
		/// The only formatter that builds a NotificationWorldNews rather than a
		/// NotificationInformation; the request's hash code is the first constructor argument, the
		/// second is empty, and the sound is Common.
		/// </summary>
		private static Notification FormatVisitingLimitForColosseumWorld(NotificationVisitingLimitForColosseumWorld r)
		{
			return new NotificationWorldNews(r.GetHashCode(), string.Empty, ScriptLocalization.TermDefinition_NotificationRequest.VisitingLimitColosseumWorld, NotificationSoundType.Common);
		}
	}
}
