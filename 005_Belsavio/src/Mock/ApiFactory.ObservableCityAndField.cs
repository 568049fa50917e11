/*
 * Fake server endpoints for crafting, chat, city buildings and field marches, each answering only
 * after this.Delay() finishes, some through UniRx observables and some through async tasks. Most
 * of them take a sync-difference buffer from GetSyncDifferenceBuffer, record Add, Remove, Update
 * or Receive changes against its Repository, and send the result of Confirm() back in the
 * response. Longer actions such as building and marching are handed to JobManager, and the job's
 * completion callback makes the later changes through the same buffer or the ReturnMarch helpers.
 * Random counts, points and outcomes come from the class's shared random sources.
 */
namespace Belsavio.Mock {
    using System;
    using System.Linq;
    using WelneLio;
    using WelneLio.Inventories;
    using WelneLio.Tasks;
    using GeneratedCommon.Tasks;
    using UniRx;
    using UnityEngine;
    using System.Threading.Tasks;
    using GeneratedCommon.Reflection;
    
    public partial class ApiFactory : IApiFactory {
        /// <summary>
        /// The request is not read; the response carries whatever the buffer confirms once the
        /// delay has passed, which here is an empty change set unless other code has written to the
        /// same buffer.
        /// </summary>
        public UniRx.IObservable<DataModels.CombineMaterialResponse> CombineMaterial(DataModels.CombineMaterialRequest arg) {
            var syncDiff = this.GetSyncDifferenceBuffer();
            return this.Delay().ContinueWith((TResult) => {
                return new DataModels.CombineMaterialResponse(syncDiff.Confirm());
            }).AsObservable();
        }

        public UniRx.IObservable<DataModels.AcquireCraftedEquipmentResponse> AcquireCraftedEquipment(DataModels.AcquireCraftedEquipmentRequest arg) {
            // Single throws when the signed-in user has no crafted equipment with this id, or more
            // than one. Because the response is built before Delay() is called, that exception
            // reaches the caller directly rather than travelling through the observable.
            var user = AssertSignin(arg.Session);
            
            var res = new DataModels.AcquireCraftedEquipmentResponse() {
                TakenOutMaterials = Array.Empty<DataModels.CraftedEquipment>(),
                NewStock = user.CraftedEquipments.Single(x => x.Equipment.Id == arg.EquipmentId),
            };
            return this.Delay().ContinueWith((TResult) => {
                return res;
            }).AsObservable();
        }

        public UniRx.IObservable<DataModels.SendChatMessageResponse> SendChatMessage(DataModels.SendChatMessageRequest arg) {
            // Single also requires exactly one chat group with the requested id; otherwise the
            // call throws before any message is made.
            var chatGroup = this.ChatManager.ChatGroups.Single(cg => cg.ChatGroupId == arg.ChatGroupIdAndMessageId.ChatGroupId);
            int latestId = arg.ChatGroupIdAndMessageId.ChatMessageId;
            // Makes between 1 and 9 messages, since the upper bound of Next is exclusive. Their
            // ids count on from the sent message id: with ChatMessageId 5 and three messages, the
            // ids are 6, 7 and 8.
            DataModels.ChatContent[] contents = Enumerable.Range(0, this._random.Next(1, 10)).Select(i =>
                {
                    return this.ChatManager.CreateChatContent(++latestId, this._random.Next(560));
                }).ToArray();

            // Replaces the group's contents rather than appending to them, so the diff below shows
            // only the newly made messages.
            chatGroup.Contents = contents;

            // Only diffs for the group named in the request are returned, even though
            // GetChatGroupDiffs covers every group changed since DiffTimestamp.
            var diff = this.ChatManager.GetChatGroupDiffs(arg.DiffTimestamp).Where(item => item.Item.ChatGroupId == arg.ChatGroupIdAndMessageId.ChatGroupId).ToArray();
            
            var res = new DataModels.SendChatMessageResponse() {
                ChatGroupDiff = diff,
            };
            return this.Delay().ContinueWith((TResult) => {
                return res;
            }).AsObservable();
        }


        /// <summary>
        /// Static, so the count is shared by every ApiFactory instance for the life of the process.
        /// </summary>
        private static int _moveBuildingCount = 0;
        public async Task<DataModels.MoveBuildingResponse> MoveBuilding(DataModels.MoveBuildingRequest arg) {
            // Only the very first call in the process throws the session-expired error; every call
            // after it goes on to the move logic.
            _moveBuildingCount++;
            if(_moveBuildingCount == 1) { // エラーを吐くために仕込みを入れる
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.SessionExpired, "セッションが切れました");
            }
            await this.Delay();

            var syncDiff = this.GetSyncDifferenceBuffer();
            
            // Both places are wrapped over the same repository, so their movability and current
            // building reflect state before this move.
            var source = new DataModels.CityPlace(this.Masters.GetCityPlace(arg.SourcePlaceId), syncDiff.Repository);
            var target = new DataModels.CityPlace(this.Masters.GetCityPlace(arg.TargetPlaceId), syncDiff.Repository);

            if(source.Movability == DataModels.BuildingMovability.Unmovable) {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.Message, "移動元の施設が移動できないものです");
            }
            if(target.Movability == DataModels.BuildingMovability.Unmovable) {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.Message, "移動先の施設が移動できないものです");
            }
            if(source.Movability == DataModels.BuildingMovability.Moving || target.Movability == DataModels.BuildingMovability.Moving) {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.Message, "建設中・レベルアップ中の施設は移動できません");
            }

            // Swapping is allowed only between two places that are both inside or both outside the
            // wall.
            if(source.CityPlaceMaster.IsInside != target.CityPlaceMaster.IsInside) {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.Message, "城壁の内外で施設の入れ替えはできません");
            }

            var sourceBuilding = source.BuildingOutline?.Item;
            var targetBuilding = target.BuildingOutline?.Item;

            if(sourceBuilding == null && targetBuilding == null) {
                throw new DataModels.ApplicationException(DataModels.ApplicationErrorType.Message, "空き地同士の入れ替えとかやめて");
            }
            // When one side is empty, the building is removed from its old place and added again
            // at the empty place with the same master id and grade. The clone is the value passed
            // to Remove, while the original supplies the fields for the new outline.
            if(sourceBuilding == null) {
                var cloned = targetBuilding.DeepClone();
                syncDiff.Remove(DataModels.SyncRepositoryProperties.BuildingOutlines, cloned);
                syncDiff.Add(DataModels.SyncRepositoryProperties.BuildingOutlines, new DataModels.BuildingOutline(targetBuilding.MasterId, source.PlaceId, targetBuilding.Grade));
            } else if(targetBuilding == null) {
                var cloned = sourceBuilding.DeepClone();
                syncDiff.Remove(DataModels.SyncRepositoryProperties.BuildingOutlines, cloned);
                syncDiff.Add(DataModels.SyncRepositoryProperties.BuildingOutlines, new DataModels.BuildingOutline(sourceBuilding.MasterId, target.PlaceId, sourceBuilding.Grade));
            } else {
                syncDiff.Update(DataModels.SyncRepositoryProperties.BuildingOutlines, new DataModels.BuildingOutline(targetBuilding.MasterId,sourceBuilding.PlaceId , targetBuilding.Grade));
                syncDiff.Update(DataModels.SyncRepositoryProperties.BuildingOutlines, new DataModels.BuildingOutline(sourceBuilding.MasterId,targetBuilding.PlaceId , sourceBuilding.Grade));
            }

            var diff = syncDiff.Confirm();
            return new DataModels.MoveBuildingResponse() {
                BuildingOutlines = diff.BuildingOutlines,
                QuestRewards = null,
            };
        }

        public async Task<DataModels.CreateBuildingResponse> CreateBuilding(DataModels.CreateBuildingRequest arg) {
            var syncDiff = this.GetSyncDifferenceBuffer();
            // The building is created in the repository before the delay, but resources are
            // charged only after the delay.
            var b = syncDiff.Repository.BuildingRepository.CreateBuilding(arg.MasterId, arg.PlaceId);
            await this.Delay();
            var requiredSeconds = b.GradeInfo.RequiredSeconds;
            this.ResourceManager.Consume(b.GradeInfo.RequiredResources);

            // For an instant build, ConsumeInstantlyCost charges for the full duration and the job
            // is then queued with zero seconds.
            if(arg.Instantly) {
                this.ConsumeInstantlyCost(syncDiff, requiredSeconds, DataModels.JobType.BuildingConstruction);
                requiredSeconds = 0;
            }
            syncDiff.Add(DataModels.SyncRepositoryProperties.BuildingOutlines, b);
            var job = JobManager.AddBuilding(arg.PlaceId, true, requiredSeconds, b.MasterId, b.Grade);
            // When the construction job faults, the outline added above is removed again; when it
            // succeeds, the private UpgradeBuilding overload applies the building's grade info
            // through the same captured buffer.
            job.Task.Fire(t => {
                if(t.IsFaulted) {
                    syncDiff.Remove(DataModels.SyncRepositoryProperties.BuildingOutlines, b);
                } else {
                    UpgradeBuilding(syncDiff, b, b.GradeInfo);
                }
            });
            return new DataModels.CreateBuildingResponse(syncDiff.Confirm());
        }

        public async Task<DataModels.UpgradeBuildingResponse> UpgradeBuilding(DataModels.UpgradeBuildingRequest arg) {
            var syncDiff = this.GetSyncDifferenceBuffer();
            // Looks up the existing building by place id.
            var b = syncDiff.Repository.BuildingOutlines.GetItem(arg.PlaceId);
            await this.Delay();
            // Resources are charged from the building's own GradeInfo, while the duration comes
            // from a grade info rebuilt against the masters and the current repository.
            this.ResourceManager.Consume(b.GradeInfo.RequiredResources);
            var gradeInfo = new DataModels.BuildingGradeInfo(b).With(this.Masters).With(syncDiff.Repository);
            var requiredSeconds = gradeInfo.RequiredSeconds;
            if(arg.Instantly) {
                this.ConsumeInstantlyCost(syncDiff, requiredSeconds, DataModels.JobType.BuildingConstruction);
                requiredSeconds = 0;
            }
            var job = JobManager.AddBuilding(b.PlaceId, true, requiredSeconds, b.MasterId, b.Grade);
            // Unlike CreateBuilding, a faulted job changes nothing, so the building stays at its
            // current grade.
            job.Task.Fire(t => {
                if(!t.IsFaulted) {
                    UpgradeBuilding(syncDiff, b, gradeInfo);
                }
            });
            return new DataModels.UpgradeBuildingResponse(syncDiff.Confirm());
        }

        public async Task<DataModels.ReadCityWalkerResponse> ReadCityWalker(DataModels.ReadCityWalkerRequest arg) {
            await this.Delay();
            var id = arg.Id;
            var isReceived = false;
            var syncDiff = this.GetSyncDifferenceBuffer();
            // Only the first read of a walker id records a read entry and can grant rewards. Later
            // reads change nothing and report isReceived as false.
            if(syncDiff.Repository.CityWalkerReadInfos.GetItem(id) == null) {
                syncDiff.Add(DataModels.SyncRepositoryProperties.CityWalkerReadInfos, new DataModels.CityWalkerReadInfo(id));
                var w = this.Masters.GetCityWalker(id);
                // A null or empty reward list still marks the walker as read but grants nothing.
                if(w.Rewards?.Any() == true) {
                    syncDiff.Receive(w.Rewards);
                    isReceived = true;
                }
            }
            return new DataModels.ReadCityWalkerResponse(syncDiff.Confirm(), isReceived);
        }

        public async Task<DataModels.ReadCityBonusSneakerResponse> ReadCityBonusSneaker(DataModels.ReadCityBonusSneakerRequest arg) {
            await this.Delay();
            var id = arg.Id;

            var syncDiff = this.GetSyncDifferenceBuffer();

            // An unknown id is tolerated: no sneaker is removed and no reward is granted.
            var target = syncDiff.Repository.CityBonusSneakers.GetItem(id);

            if(target != null) {
                syncDiff.Remove(DataModels.SyncRepositoryProperties.CityBonusSneakers, target);
                syncDiff.Receive(target.Rewards);
            }

            // Once the repository reports no sneakers left, a new batch of 1 to 9 is generated, so
            // the city does not stay empty after the last one is read.
            if(!syncDiff.Repository.CityBonusSneakers.Items.Any()) {
                var bonusSneakers = this.CreateBonusSneakers(this._random.Next(1, 10));
                syncDiff.AddRange(DataModels.SyncRepositoryProperties.CityBonusSneakers, bonusSneakers);
            }

            return new DataModels.ReadCityBonusSneakerResponse(syncDiff.Confirm());
        }

        public UniRx.IObservable<DataModels.MarchResponse> Move(DataModels.MarchRequest arg) {
            // The march job is queued before the session is checked, and it is tied to
            // CompositeDisposable so that it is disposed together with the factory's other
            // subscriptions.
            var job = this.JobManager.AddMarch(this.LongTime, this.Position, arg.Destination, arg.Type, arg.ValiantIds, arg.Soldiers, arg.Resource, null).AddTo(this.CompositeDisposable);
            var user = this.Signin(arg.Session);
            var repository = this.GetSyncDifferenceBuffer().Repository;
            // ToArray fixes the valiant lookups now, so the completion callback works with the
            // valiants as they were at request time. If no ids are sent, valiants and
            // valiantOutlines stay null.
            var valiants = arg.ValiantIds?.Select(id => repository.Valiants.GetItem(id)).ToArray();
            var valiantOutlines = valiants?.Select(x => x.Outline);
            var syncDiff = this.GetSyncDifferenceBuffer();
            var destination = arg.Destination;
            var detail = this._field.GetCellDetail(destination);
            // The outcome of the march is applied only when the job finishes; the response below
            // is sent after the delay whatever the job later does.
            job.Task.Fire(t => {
                if(t.IsFaulted) {
                    // A faulted march is sent home through the job-based ReturnMarch overload.
                    this.ReturnMarch((DataModels.JobMarch)job.Job, valiants, arg.Soldiers, user);
                } else {
                    if(arg.Type == DataModels.MarchType.FieldMove) {
                        // イベント関連の仕込み
                        switch(detail.Discriminator) {
                            // An empire cell gets a postwar job that runs ten seconds from the
                            // current server time. Its last flag is true when Next(100) gives 51
                            // to 99, which is 49 of the 100 possible values.
                            case DataModels.FieldDetailType.Empire: {
                                var d = (DataModels.FieldDetailEmpire)detail;
                                d.VisibleJobs = new DataModels.Job[] { 
                                    new DataModels.JobPostwar(123, repository.Time.CurrentServerTime, repository.Time.CurrentServerTime.AddSeconds(10.0), null, null, null, null, _random.Next(100) > 50 ? true : false)
                                };
                                break;
                            }
                            case DataModels.FieldDetailType.CrystalCastle: {
                                var post = syncDiff.Repository.WarEvent.Item;
                                // Domination happens only while the current war event is a crystal
                                // castle event; otherwise the march arrives without changing the
                                // event.
                                if (post?.Discriminator == DataModels.WarEventType.CrystalCastle) {
                                    var d = (DataModels.JobMarch)job.Job;
                                    _field.CrystalCastle.Dominate(d.UserOutline, JobManager, true);
                                    // The war event is replaced with a domination state that
                                    // copies the castle's period start, period finish and
                                    // dominating finish dates.
                                    syncDiff.Update(DataModels.SyncRepositoryProperties.WarEvent, new DataModels.WarEventCrystalCastleDomination(_field.CrystalCastle.DominationPeriodStartDate, _field.CrystalCastle.DominationPeriodFinishDate, _field.CrystalCastle.DominatingFinishDate, null));
                                }
                                break;
                            }
                        }

                        var report = CreateReportBattle(destination, true, true);
                        var arrivalResult = CreateMarchArrivalResult(job.JobId, report);
                        ReturnMarch(destination, valiants, arg.Soldiers, user, arrivalResult: arrivalResult);
                    } else if(arg.Type == DataModels.MarchType.FieldResource) {
                        // The cast throws if the destination's detail does not implement
                        // IFieldResource.
                        var resource = ((DataModels.IFieldResource)detail).Resource;
                        // Starts a 30-second collection led by the first valiant, or by none when
                        // no valiants were sent. Only when it finishes are the collection report
                        // written and the troops sent home.
                        var collectionJob = JobManager.AddCollection(TimeSpan.FromSeconds(30.0), destination, user, valiantOutlines?.First(), arg.Soldiers, resource, 0, detail);
                        collectionJob.Task.Then(b => {
                            CreateReportCollection(destination, new DataModels. ParameterIndexedValue[] {resource});
                            ReturnMarch(destination, valiants, arg.Soldiers, user, arrivalResult: null);
                        }).FireAndForget();
                        
                        switch(detail.Discriminator) {
                            case DataModels.FieldDetailType.Resource:
                            {
                                // For a plain resource cell, the collection job is also stored on
                                // the cell detail, so the cell shows it as being collected.
                                var d = (DataModels.FieldDetailResource)detail;
                                d.Job = collectionJob.Job;
                                break;
                            }
                        }
                    } else if(arg.Type == DataModels.MarchType.FieldBoss) {
                        // Bossなので、モック上ではAPIがActionすらしない
                    }
                }
            });
            return this.Delay().ContinueWith((TResult) => {
                return new DataModels.MarchResponse();
            }).AsObservable();
        }

        public UniRx.IObservable<DataModels.MarchResponse> FieldBossMove(DataModels.MarchRequest arg) {
            var repository = this.GetSyncDifferenceBuffer().Repository;
            // Unlike Move, no ToArray is applied, so each valiant is looked up from the repository
            // again every time this sequence is enumerated.
            var valiants = arg.ValiantIds?.Select(id => repository.Valiants.GetItem(id));
            var job = this.JobManager.AddMarch(this.LongTime, this.Position, arg.Destination, arg.Type, arg.ValiantIds, arg.Soldiers, arg.Resource, null).AddTo(this.CompositeDisposable);
            var user = this.Signin(arg.Session);
            var destination = arg.Destination;
            job.Task.Fire(t => {
                if(t.IsFaulted) {
                    // Both return paths pass null for soldiers, so no soldier counts go back with
                    // the valiants.
                    this.ReturnMarch((DataModels.JobMarch)job.Job, valiants, null, user);
                } else {
                    // The boss report gets a coin-flip flag from whether Next() is even.
                    var report = this.CreateReportFieldBoss(destination, this._random.Next() % 2 == 0);
                    var arrivalResult = CreateMarchArrivalResult(job.JobId, report);
                    this.ReturnMarch(destination, valiants, null, user, arrivalResult: arrivalResult);
                }
            });

            return this.Delay().ContinueWith((TResult) => {
                return new DataModels.MarchResponse();
            }).AsObservable();
        }
        public UniRx.IObservable<DataModels.GetFieldBossComboBonusResponse> GetFieldBossComboBonus(DataModels.GetFieldBossComboBonusRequest arg) {
            // The attacker names and the reason item are fixed values. BossHp is clamped so it
            // never goes below zero, and the combo rate is turned from a percentage into a
            // fraction, so 150 becomes 1.5.
            var comboBonus = new DataModels.FieldBossComboBonus(
                LastAttackerAllianceName: "テスト同盟",
                LastAttackerUserName: "テストユーザー",
                LastAttackerReason: new DataModels.FieldBossLastAttackReasonTo3(DataModels.Item.CreateInstance(DataModels.ItemSummaryType.Equipment, 1001, 1, 1), 1),
                BossHp: Math.Max(FieldBossHpForDebug, 0),
                ComboBonus: FieldBossComboRate / 100.0f);

            return this.Delay().ContinueWith((TResult) => {
                return new DataModels.GetFieldBossComboBonusResponse(comboBonus);
            }).AsObservable();
        }


        public UniRx.IObservable<DataModels.GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankings(DataModels.GetFieldBossAttackRankingsRequest arg) {
            var user = AssertSignin(arg.Session);

            // The point is drawn from -0x40000000 up to 999999, since the upper bound is
            // exclusive, so negative scores can appear.
            var myPoint = _fieldBossAttackRankingsMyPointRandom.Next(-0x40000000, 1000000);

            var myRank = new DataModels.Ranking(
                UserOutline: user.Outline,
                AllianceOutline: user.AllianceOutline,
                Type: arg.Type,
                Point: myPoint,
                TotalAllySoldierNum: 100);


            // The user's own entry is placed first in the list, ahead of the entries from
            // CreateRankings, and is also returned separately as myRank.
            var rankings = new[] { myRank }.Concat(CreateRankings(arg.Type)).ToArray();


            return this.Delay().ContinueWith((TResult) => {
                return new DataModels.GetFieldBossAttackRankingsResponse(myRank, rankings);
            }).AsObservable();
        }
    }
}
