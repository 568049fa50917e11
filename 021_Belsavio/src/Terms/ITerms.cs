/*
 * Declares every localized text the client reads through one interface, each as a read-only string
 * property, so an implementation can supply the wording for a language. Most members are fixed
 * labels, titles and messages. Several hold composite format patterns whose numbered placeholders,
 * such as {0}, the caller fills in order. The members are grouped by feature: general words, unit
 * types, talent categories, equipment slots, error texts, operations, alliances, reinforcements,
 * bookmarks, purchases, information screens, titles, wishes and enhancers.
 */
using System;
namespace Belsavio.Terms {
	public interface ITerms {
		#region Global

		string	Hello { get; }
		string	GoodMorning { get; }
		string	ThankYou { get; }

		#endregion


		string	Comma { get; }

		/// <summary>
		/// Upgrade and delete each come as a Can and Cannot pair, so a caller picks one text from a
		/// yes-or-no check instead of composing a negation.
		/// </summary>
		string	CanBuildingUpgrade { get; }
		string	CannotBuildingUpgrade { get; }

		string	CanBuildingDelete { get; }
		string	CannotBuildingDelete { get; }

		string	Close { get; }

		string	OK { get; }
		string	Cancel { get; }

		string	CreateBuilding { get; }
		string	Upgrade { get; }
		string	DeleteBuidling { get; }

		string	DelimiterSlash { get; }

		string	Level { get; }

        string Distance { get; }
		string OtherWorld { get; }

        string History { get; }
		string Skip { get; }
		string Expired { get; }

        string Achievement { get; }

		string MemorialTitle { get; }

        string Need { get; }
        string Unnecessary { get; }


        string Ranking { get; }
        string Rank { get; }
        string AllianceRank { get; }
        string NoTitle { get; }

        string Application { get; }
        string Applicant { get; }

        string Participation { get; }
        string Decision { get; }
        string Refusal { get; }
        string Permission { get; }

		string Uncounted { get; }

		string Assign { get; }

		string Symbol { get; }

		string Power { get; }

		string Back { get; }

        string Detail { get; }
        /// <summary>
        /// DetailFormat is the patterned form of Detail and takes arguments, while Detail is the
        /// bare label.
        /// </summary>
        string DetailFormat { get; }

		string Point { get; }

        string Resource { get; }

		string Hours { get; }

        string Soldier { get; }
		string Production { get; }

        string Total { get; }

        string Announcement { get; }

        string All { get; }

        string Extend { get; }


        //非リソース
        string RemainderFormat { get; } //"残り {0}"
        /// <summary>
        /// Its listed text matches RemainderFormat's, but as a separate member an implementation
        /// can still return different spacing for each.
        /// </summary>
        string RemainderWithSpaceFormat { get; } //"残り {0}"


		string MilitaryMinister { get; }		//軍務大臣
		string ForeignMinister { get; }			//外務大臣
		string ManageAllianceAplicant { get; }	//志願兵管理

        // ----------------------------------------------------
        //		UnitType
        // ----------------------------------------------------
        string SoldierType_Infantary { get; }           //歩兵
        string SoldierType_Ranged { get; }              //長弓兵
        string SoldierType_Cavalry { get; }             //騎兵
        string SoldierType_Siege { get; }               //攻城兵
        /// <summary>
        /// Takes two arguments: {0} is what the unit specialises in, and {1} is the unit type text
        /// from the members above.
        /// </summary>
        string SoldierTypeDescription { get; }          // {0}に特化した {1}

        //----------------------------------------------------
        //	スキル分類
        //----------------------------------------------------
        string AbilityDisplayCategory_Economy { get; }  //経済支援タレント
        string AbilityDisplayCategory_Battle { get; }   //戦闘タレント
        string AbilityDisplayCategory_Other { get; }    //その他タレント
        string AbilityDisplayCategory_Valiant { get; }  //ヒーロー限定タレント

        //----------------------------------------------------
        //	エンハンサーパーツ分類
        //----------------------------------------------------
        string BodyPart_Body { get; }                   //全身
        string BodyPart_Head { get; }                   //頭
        string BodyPart_Legs { get; }                   //足
        string BodyPart_RightHand { get; }              //右手
        string BodyPart_LeftHand { get; }               //左手
        string BodyPart_Accessory { get; }              //装飾品
        /// <summary>
        /// Any is a wildcard slot, separate from Body, which stands for the whole body.
        /// </summary>
        string BodyPart_Any { get; }                    //任意


        // ----------------------------------------------------
        //		エラーテキスト
        // ----------------------------------------------------
        string IOExceptionDiskFull { get; }             //デバイス容量不足エラー
        string UnexpectedException { get; }             //予期しないエラー
        string AssetBundleLoadError { get; }            //ロードエラー
        string GameDataVersionUpdatedError { get; }     //GameData更新エラー
        string TimeoutError { get; }                    //タイムアウトエラー
        string Exception { get; }                       //エラー

		// ----------------------------------------------------
		//		リアルタイム画面オペレーテキスト関連
		// ----------------------------------------------------

		//リアルタイム画面オペレーションヘッダー文言
		string UntilArrival { get; }					//到着まで

		// ----------------------------------------------------
		//		オペレーション関連
		// ----------------------------------------------------

		//オペレーション詳細画面のラベルテキスト
		string OperationDetail { get; }					//オペレーション詳細

		//オペレーション追跡ボタンの注釈文言
		string TrackOperation	 { get; }				//追跡

		//オペレーション詳細画面の未知項目
		string UnknownName { get; }						//名称不明
		string UnknownTime { get; }						//時間不明

		//オペレーション追跡、詳細に必要な物見台のレベル
		string LackWatchtowerLevelForTrackingOperation { get; }		//オペレーション追跡に必要な物見台のレベルが不足しています。
		string LackWatchtowerLevelForSeeingOperationDetail { get; }	//オペレーション詳細に必要な物見台のレベルが不足しています。

		// ----------------------------------------------------
		//		同盟関連
		// ----------------------------------------------------

		string Alliance { get; }		//同盟
		string LeaveAlliance { get; }	//同盟脱退

		string ManagementAllianceMenu { get; }	//同盟管理メニュー


		//メンバー
		string AllianceLeader { get; }			//盟主
		string AllianceMember { get; }			//メンバー

		//同盟の力
		string AlliancePower { get; }			//同盟の力
		string AlliancePowerRanking { get; }	//同盟の力ランキング
		string Unranked { get; }				//ランク外
		string AllianceLevel { get; }			//同盟レベル

		string AllianceGift { get; }			//同盟ギフト
		string AllianceHelpRequest { get; } 	//同盟への依頼
		string AllianceHelp { get; }			//同盟ヘルプ


		// 同盟脱退
		string TitleForLeaveFromAlliance { get; } 			//同盟から脱退する
		/// <summary>
		/// The title and body members share the same listed wording but stay separate, so an
		/// implementation can word them apart.
		/// </summary>
		string LeaveFromAlliance { get; }					//同盟から脱退する

		//ギフト
		string PresentOfNonReceipt { get; }

		//権限
		string AllianceRankAuthority { get; }	//同盟の権限

		//同盟の設立
		string EstablishAlliance { get; }		//同盟の設立
		string AllianceFullName { get; }		//同盟の正式名称
		string AllianceAbbreviatedName { get; }	//同盟略称
		string PermissionNeeded { get; }		//許可必要

		string AllianceDescription { get; }		//同盟説明文

		string AllianceEstablishing { get; }	//同盟設立中です。少々お待ちください。
		string AllianceEstablishmentFailed { get; }

		//入力テキスト
		string PromptToInputAllianceName { get; }				//同盟の名前を指定して下さい。
		string PromptToInputAllianceAbbreviatedName { get; }	//同盟の略称を指定して下さい。

		//同盟へのボス討伐依頼
		string BossAttackRequest { get; }						//同盟へのボス討伐依頼
		string NoHelpRequest { get; }							//助力依頼なし
		/// <summary>
		/// Named as a pattern, so its participation count is supplied by the caller.
		/// </summary>
		string BossAttackParticipationFormat { get; }			//ボス討伐参戦数
		string AttackFieldBoss { get; }							//フィールドボスの討伐状況を見る
		string GoToHelp { get; }								//討伐する
		string ValueFormat { get; }								//討伐数
		/// <summary>
		/// Takes two arguments: {0} comes first, followed by the remaining time in {1}.
		/// </summary>
		string RemainingTimeOfBossHelpFormat { get; }			//{0} 残り{1}
		string TimeOut { get; }									//時間切れ

		//同盟のギフト
		string NumberOfGifts { get; }							//プレゼントの数
		string OpenMultiple { get; }							//まとめて開ける
		string Open { get; }									//開ける
		string NoGift { get; }									//現在受け取ることができるプレゼントはありません

		//申請者を承認する
		string ApproveApplicants { get; }						//申請者を承認する

		//同盟プロフィール編集
		string AllianceDescriptionSentence { get; }				//同盟説明文
		string EditProfile { get; }								//プロフィール編集
		string JoinApplication { get; }							//加入申請

		//各種変更完了
		string ChangeCompleted { get; }							//変更完了
		string AllianceNameChanged { get; }						//同盟と正式名称を変更しました。
		string AllianceAbbreviatedNameChanged { get; }			//同盟と略称を変更しました。
		string AllianceDescriptionSentenceChanged { get; }		//同盟説明文を変更しました。

		//おすすめの同盟
		string RecommendedAlliance { get; }						//おすすめの同盟
		string AllianceEstablishment { get; }					//同盟設立
		string SearchByAllianceName { get; }					//同盟名で検索
		string UnderApplication { get; }						//申請中
		string Recommendation { get; }							//おすすめ
		string ListOfParticipationApplication { get; }			//参加申請リスト
		string SearchResults { get; }							//検索結果

		//各種Notfound
		string NotFoundAllianceApplyingFor { get; }				//申請中の同盟がありません
		string NotFoundRecommendedAlliance { get; }				//参加できる同盟がありません
		string NotFoundAllianceThatSearch { get; }				//該当する同盟がありません

		//同盟の設立文言
		string LevelNecessaryForTheAllianceEstablishment { get; }	//{0} Lv 同盟設立に必要なレベル
		string AllianceNameNotInput { get; }						//同盟名が入力されていません。

		//同盟の募集設定
		string AllianceInformation { get; }							//同盟情報
		string RecruitmentOfAllianceMembersSetting { get; }			//同盟メンバー募集設定
		string ContentsMentionedAboveEqualListOfRecommendedAlliances { get; }//おすすめの同盟一覧に上記の内容を表示する
		string DisplayListOfRecommendedAlliances { get; }							//おすすめの同盟一覧を表示する
		string PermissionRequireAtTimeOfParticipationApplication { get; }			//参加申請時の許可
		string UpdateComment { get; }												//更新コメント
		string WhenPermissionNeeded { get; }										//許可必要時
		string PermissionSettingOfParticipationApplicationChanged { get; }			//参加申請時の許可の設定を変更しました
		string SettingOfRecommendedAllianceChanged { get; }							//おすすめの同盟の設定を変更しました
		string InduceCommentChanged { get; }										//勧誘コメントを変更しました



		//ヒーローの配属
		string AllianceSymbol { get; }						//同盟記号
		string NoSelectableAllianceSymbol { get; }			//選択可能な同盟記号がありません
		string CurrentAssignment { get; }					//現在の配属先
		/// <summary>
		/// Shown when an assignment target repeats or conflicts between this alliance and a player.
		/// </summary>
		string AssignmentsMustBeDistinct { get; }			//本同盟、プレイヤーで重複、不一致
		string ChangeAssignment { get; }					//配置  変更
		string AssignmentConfirmation { get; }				//配属確認
		/// <summary>
		/// {0} is placed after the question asking whether to move a hero already assigned
		/// elsewhere.
		/// </summary>
		string AlreadyAssignedFormat { get; }				//他の同盟、プレイヤーに配属されています。変更しますか？{0}
		string Assigned { get; }							//配属
		string Unassigned { get; }							//配属解除
		/// <summary>
		/// {0} names what is assigned; the pattern is kept under its name as it stands.
		/// </summary>
		string AssignedFoamat { get; }						//{0}の配属
		/// <summary>
		/// {0} names what is being unassigned.
		/// </summary>
		string UnassignedFormat { get; }					//{0}の配属を解除

		//ギフトのヒストリー
		string NoGiftHistory { get; }						//受け取ったギフトはありません
		string GiftHistory { get; }							//ギフトヒストリー
		string ReceivedReward { get; }						//取得した報酬
		string ReceivedDateTime { get; }					//受取日時

		//ヘルプ
		string Help { get; } //ヘルプ
		/// <summary>
		/// Its listed text matches Help, yet it is a separate member for the help-everyone action.
		/// </summary>
		string HelpForAll { get; } //ヘルプ
		string RemainingTimeToReset { get; } //リセットまでの残り時間
		string NoAllianceHelp { get; } //同盟へのヘルプはありません


		//同盟メニュー
		string AllianceMenu { get; } //同盟メニュー
		string SendMailToAllMembers { get; } //メンバー全員に通知を送る
		string CheckOfAuthorityAccourdingToRank { get; } //各ランクの権限を確認する
		string CheckAndEditOfPublicProfile { get; } //公開プロフィールの確認と編集
		string DissolveAlliance { get; } //同盟を解散する

        //同盟の解散
        string AllianceDissolving { get; } // 解散中
        string AllianceDissolved { get; } // 解散完了

		//同盟の称号の確認
		string CheckOfMemorialTitle { get; } //称号の確認
		string CheckOfAchievement { get; } //受勲履歴の確認


        //解散確認
        string ConfirmationDissolvingAllianceMessage { get; } //解散する場合は注意してください。{0}日以内のリログイン、装備、建築、研究でキャンセルできます。
        string Dissolution { get; } //解散
		//最終確認

		string TitleForFinalConfirmationDissolving { get; } //同盟の最終解散確認
		/// <summary>
		/// The final step of dissolving has its own title and question, separate from the first
		/// confirmation.
		/// </summary>
		string FinalConfirmationDissolving { get; } //解散しますか？















        //同盟メンバーメニュー
        string	AllianceMemberMenu				{get;} //メンバーダイアログ
        
        string	NotAuthority					{get;} //権限がありません。
        string	ChangeRank						{get;} //ランク変更
        string	AssignOrUnassign				{get;} //配属／配属解除
        string	SwitchLeader					{get;} //盟主交代
        string	ConfirmationSwitchingLeader		{get;} //盟主交代の確認
        string	KickOutFromAlliance				{get;} //同盟メンバーの追放
        string	Switch							{get;} //交代
        string	AllianceLeaderSwitched			{get;} // 盟主交代が行われました
        /// <summary>
        /// {0} is the name of the member who became leader.
        /// </summary>
        string	AllianceLeaderSwitchedFormat	{get;} // {0}が盟主になりました
        string	KickOutAllianceMemberFromAlliance{get;}//  同盟メンバーを同盟から追放する
        /// <summary>
        /// {0} is the member about to be expelled, placed inside the confirmation question.
        /// </summary>
        string	ConfirmationKickOutAllianceMemberFromAllianceFormat{get;} // 本当に{0}を同盟から追放しますか？
        string	KickOut							{get;} // 追放
        string	KickedOut						{get;} // 追放されました。
        /// <summary>
        /// {0} is the member who was expelled.
        /// </summary>
        string	KickedOutFormat					{get;} // {0}が同盟から追放されました。

        string	TitleForChangeRank              {get;} //ランクの変更
        /// <summary>
        /// Ranks can only be changed for members ranked below the acting player, so this text
        /// explains a disabled change.
        /// </summary>
        string	ChangeOnlyRankBelowOneself		{get;} //自分より下のランクのみ変更できます。
        string	CurrentRank						{get;} //現在のランク
        string	RankChanging					{get;} //変更
        string	ChangeRankCompleted				{get;} //ランクの変更が完了しました。
        /// <summary>
        /// {0} is the new rank name.
        /// </summary>
        string	ChangeRankCompletedFormat		{get;} //ランクが{0}に変更されました。

        string Marshaled { get; }
        string Troops { get; }
        string Reinforcement { get; }
        string ReinforcementMember { get; }
        string NumberOfTroops { get; }
        string NumberOfSoldier { get; }
        string Reinforce { get; }
        /// <summary>
        /// Named as a pattern, so an implementation's text can carry values about the too-distant
        /// reinforcement target.
        /// </summary>
        string DistanceTooFarCannotReinforcementFormat { get; }
        string NoReinforcement { get; } //所属している援軍はありません
        string NoAnnouncement { get; }//アナウンスなし
        string RemoveBookmark { get; }//お気に入り登録解除
        string EditBookmark { get; }//お気に入り編集
        string MoveBookmark { get; }//移動する
        string ListOfBookmark { get; }//ブックマークリスト
        string LabelForBookmarkCapacity { get; }//登録可能数

        string Favorite { get; } //お気に入り
        string Friendly { get; }//味方
        string Hostile { get; }//敵対
        string NoBookmark { get; } //ブックマークはありません

        string TitleForBookmarkCapacity { get; } //ブックマーク拡張
        string BookmarkFull { get; } //お気に入りの上限です。
        string BookmarkCapacityExtend { get; }//拡張する
        string BookmarkRemoving { get; }//お気に入り削除
        string Bookmark { get; }//お気に入り
        string BookmarkName { get; }//お気に入り名
        string BookmarkType { get; }//分類
        string AddBookmark { get; }//登録
        /// <summary>
        /// A pattern for confirming a new bookmark; its arguments come from the caller.
        /// </summary>
        string ConfirmAddBookmarkFormat { get; }


        string Boost { get; }//ブースト



        string PurchaseInPlatformDenied { get; }//SC-VS02プラットフォーム課金制限に該当します。

        string SeeAllReward { get; }
        string PurchaseChargeCoin { get; } //チャージコイン購入
        string LabelForPurchaseDetail { get; } //購入内容
        string LabelForTermsOfService { get; } //利用規約
        string LabelForTrade { get; } //取引法に基づく表記
        string LabelForSettlement { get; } //決済へと進む
        /// <summary>
        /// Purchases are refused while an earlier bought item has gone unclaimed past its deadline.
        /// </summary>
        string PurchaseItemDeniedBecauseOfExpiration { get; } //有効期限内に受け取っていない購入アイテムがあります。受取後に購入してください 
        /// <summary>
        /// The 60-day limit lives only in the message text here, so changing that rule also means
        /// changing this wording.
        /// </summary>
        string PurchaseItemDeniedBecauseOfCapacity { get; } //未受取として購入した日数が60日を超える購入アイテムがあります。受取後に購入できます。
        string PurchaseCanceled { get; } //購入がキャンセルされました

		//情報画面
		string NoBuilding { get; }								//建築物なし
		/// <summary>
		/// Takes two arguments: {0} is the recipient and {1} the gift, with a pointer to the
		/// mailbox for details.
		/// </summary>
		string PromptToReceiveSystemGiftFormat { get; }			//運営が{0}に{1}を贈りました。詳しくはメールボックス内のギフトメールから確認できます

        //ステータス
        string EmpireStatus { get; }//帝国ステータス

		//アイテムボタン

		string ListOfBuilding { get; } //建築物一覧

		string InsideBuilding { get; }	//内部建築物
		string OutsideBuilding { get; } //外部建築物

        string EconomyDetail { get; } //経済詳細
        string BonusDetails { get; }//ボーナス詳細

		string	ResourceDetail				{get;}	//リソース詳細
		string	ListOfProductionBuilding	{get;}	//生産物建築物一覧
		string	AmountOfProduction			{get;}	//生産量

		//軍団統計
		string TroopsInformation { get; }
		string TotalBonus { get; }
		string FoodConsumption { get; }

        string UseConsumable { get; }
        string NoPossessedConsumable { get; }
		string Consumable { get; }
		//Others
		string Comabt { get; }
		string Shortning { get; }
		string Other { get; }

		//称号
		string EffectiveTitleHolder { get; } //称号保持者
		string EffectiveTitle { get; } //称号
		string NoEffectiveTitle { get; } //称号はありません。
        string Search { get; } //検索
        string AssignConfirmation { get; } //称号の配属確認
        string AssignEffectiveTitle { get; } //称号を配属しますか？
        string SearchEffectiveTitleHolder { get; } // 称号保持者を検索します。
        string UserNameNotInput { get; } //ユーザー名が入力されていません。
        string NotFoundUserNameAcord { get; } //一致するユーザー名がありません。
        string DominatedAlliance { get; } //支配中の同盟
        string DominatedAllianceNotExist { get; } //支配中の同盟がありません
        string DuringProtectionTime { get; } //保護時間中
        string TimeToDominationCompleted { get; } //支配完了まで
        string Wish { get; } //祈願
        string WishUponCrystalCastle { get; } //水晶の城へ祈願します。
        /// <summary>
        /// Shown once the window for granting wishes has closed and no wish can be decided any
        /// more.
        /// </summary>
        string NoGrantableWish { get; } //許可が得られる時間が終了したので、決定できる祈願が存在しません。
        string UntilWishFinished { get; } //祈願完了まで
        string UntilWishGranted { get; } //祈願受理まで
        string NoDominatedAlliance { get; } //支配中の同盟がありません。
        /// <summary>
        /// A wish target can be decided only once, so this warns before the final choice.
        /// </summary>
        string ConfirmationWishDecisionOneTimeOnly { get; } //祈願先の決定は1回のみ可能です。
        string DecidedWish { get; } //決定された祈願：
        string RemainingTime { get; }
        /// <summary>
        /// Assigning a title to a new user is allowed even while another user holds it.
        /// </summary>
        string ConfirmationAssignUser { get; } //現在配属しているユーザーが存在しても、新しく配属することができます。
        string OverwrittenIfPossessed { get; } //現在配属

        /// <summary>
        /// {0} is placed before the word for title, giving the title's full name.
        /// </summary>
        string EffectiveTitleNameFormat { get; } //{0}称号
        string CurrentEffectiveTitleHolder { get; } //現在称号保持者
        string NewAssign { get; } //新しく配属
        string DisallowedToChange { get; } //変更が不可能です。
        string OperationDisallowedBecauseOfNoAuthority { get; } //権限がないため、作戦が不可能です。

        string Grade { get; } //等級
		string LabelForEnhancerQuantity { get; } //個数

        string Ability { get; } //タレント
        string RemoveEnhancer { get; } //エンハンサーを取り外す
        string AddEnhancer { get; } //エンハンサーを増やす
        string UpgradeEnhancer { get; } //エンハンサーを強化する
        /// <summary>
        /// Its listed text reads "or more", so a caller formats a lower bound with it.
        /// </summary>
        string UponFormat { get; } //以上
        /// <summary>
        /// {0} names the enhancer to be added.
        /// </summary>
        string ConfirmationAddEnhancerFormat { get; } //{0}のエンハンサーを追加しますか？
        string Enhancer { get; } //エンハンサー

        string SortEnhancer { get; } //整列

        string NoEnhancer { get; } //該当エンハンサーなし
        /// <summary>
        /// A separate heading for help screens, kept apart from the Help label used on buttons.
        /// </summary>
        string TitleForHelp { get; } //ヘルプ
	}

}
