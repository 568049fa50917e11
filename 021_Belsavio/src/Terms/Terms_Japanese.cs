using System;
using UnityEngine;

namespace Belsavio.Terms
{

	/// <summary>
	/// 日本語の用語
	/// 言語詳細はhttp://ja.wikipedia.org/wiki/ISO_639-1_%E3%82%B3%E3%83%BC%E3%83%89%E4%B8%80%E8%A6%A7参照
	/// </summary>
	public class Terms_Japanese : ITerms
	{

		#region Word

		/// <summary>
		/// The value is a plain literal with no placeholders, so it can be shown without
		/// formatting.
		/// </summary>
		public string Hello { get { return "こんにちは"; } }


		public string GoodMorning { get { return "おはようございます"; } }


		public string ThankYou { get { return "ありがとうございます"; } }


		#endregion


		#region Punctuation

		/// <summary>
		/// This is the Japanese ideographic comma, not an ASCII comma. Text joined with it
		/// therefore needs no following space.
		/// </summary>
		public string Comma { get { return "、"; } }


		#endregion


		#region InformationText

		/// <summary>
		/// The {0} placeholder needs one format argument, the building name. The particle を follows
		/// it directly, so the result reads "&lt;name&gt; is levelled up".
		/// </summary>
		public string CanBuildingUpgrade { get { return "{0}をレベルアップします"; } }


		/// <summary>
		/// {0} takes the building name. Formatting without an argument throws a FormatException.
		/// </summary>
		public string CannotBuildingUpgrade { get { return "{0}はこれ以上レベルアップできません"; } }


		/// <summary>
		/// {0} takes the building name and is followed directly by を, so the argument should be a
		/// bare name with no trailing particle.
		/// </summary>
		public string CanBuildingDelete { get { return "{0}を解体します"; } }


		/// <summary>
		/// {0} takes the building name. This is the negative counterpart of CanBuildingDelete and
		/// uses the same single argument.
		/// </summary>
		public string CannotBuildingDelete { get { return "{0}は解体できません"; } }


		#endregion


		#region Button

		/// <summary>
		/// Label text only. It contains no braces, so it is safe to pass through string.Format
		/// unchanged.
		/// </summary>
		public string Close { get { return "閉じる"; } }


		/// <summary>
		/// 多言語対応のこと考えたら、最低限OKCancel（YESNO）はTermsにしたほうがいいと思った。
		/// </summary>
		public string OK { get { return "OK"; } }


		/// <summary>
		/// 多言語対応のこと考えたら、最低限OKCancel（YESNO）はTermsにしたほうがいいと思った。
		/// </summary>
		public string Cancel { get { return "キャンセル"; } }


		/// <summary>
		/// These short nouns are button labels. Keeping them to two or three characters helps them
		/// fit fixed-width buttons.
		/// </summary>
		public string CreateBuilding { get { return "建設"; } }


		public string Upgrade { get { return "レベルアップ"; } }


		/// <summary>
		/// The property name is misspelled, but it is the member that other code binds to, so
		/// renaming it would break callers.
		/// </summary>
		public string DeleteBuidling { get { return "解体"; } }


		#endregion


		#region Information

		/// <summary>
		/// This is an ASCII slash, so it can separate numbers such as current and maximum values,
		/// as in "3/10".
		/// </summary>
		public string DelimiterSlash { get { return "/"; } }


		public string Level { get { return "レベル"; } }


		public string Distance { get { return "距離"; } }


		/// <summary>
		/// Label for a different world. It takes no arguments.
		/// </summary>
		public string OtherWorld { get { return "他ワールド"; } }


		public string History { get { return "履歴"; } }


		public string Skip { get { return "スキップ"; } }


		public string Expired { get { return "期限切れ"; } }


		public string Achievement { get { return "実績"; } }


		public string MemorialTitle { get { return "称号"; } }


		/// <summary>
		/// Need and Unnecessary form a pair of opposite labels with the same length. Keep them
		/// paired if one changes.
		/// </summary>
		public string Need { get { return "必要"; } }


		public string Unnecessary { get { return "不要"; } }


		public string Ranking { get { return "ランキング"; } }


		/// <summary>
		/// 位 is a counter suffix that follows a number, so 12 renders as "12位". It is not a
		/// standalone word.
		/// </summary>
		public string Rank { get { return "位"; } }


		/// <summary>
		/// This is the alliance rank label. It differs from Rank, which is the ordinal suffix for
		/// leaderboard positions.
		/// </summary>
		public string AllianceRank { get { return "ランク"; } }


		public string NoTitle { get { return "なし"; } }


		public string Application { get { return "申請"; } }


		/// <summary>
		/// The full-width-free ASCII colon is part of the value, so text appended after it should
		/// not add another colon.
		/// </summary>
		public string Applicant { get { return "申請者:"; } }


		public string Participation { get { return "加入"; } }


		public string Decision { get { return "決定"; } }


		public string Refusal { get { return "拒否"; } }


		public string Permission { get { return "許可"; } }


		/// <summary>
		/// Label for values not yet tallied. It is shown in place of a number.
		/// </summary>
		public string Uncounted { get { return "未集計"; } }


		public string Assign { get { return "任命"; } }


		public string Symbol { get { return "シンボル"; } }


		public string Power { get { return "パワー"; } }


		public string Back { get { return "戻る"; } }


		public string Detail { get { return "詳細"; } }


		/// <summary>
		/// {0} takes the subject, giving "&lt;subject&gt;の詳細", meaning "details of
		/// &lt;subject&gt;".
		/// </summary>
		public string DetailFormat { get { return "{0}の詳細"; } }


		public string Point { get { return "ポイント"; } }


		public string Resource { get { return "資源"; } }


		public string Hours { get { return "時間"; } }


		public string Soldier { get { return "兵士"; } }


		public string Production { get { return "生産"; } }


		public string Total { get { return "合計"; } }


        /// <summary>
        /// The indentation here is spaces rather than tabs, but it has no effect on the value.
        /// </summary>
        public string Announcement { get { return "お知らせ"; } }

		public string All { get { return "全て"; } }

		public string Extend { get { return "拡張"; } }

		/// <summary>
		/// {0} takes the remaining amount and is placed directly after あと with no space. For
		/// example, "3" gives "あと3".
		/// </summary>
		public string RemainderFormat { get { return "あと{0}"; } }

		/// <summary>
		/// This is the same as RemainderFormat but with one half-width space before {0}, so "3"
		/// gives "あと 3". Pick the variant that matches the layout.
		/// </summary>
		public string RemainderWithSpaceFormat{ get { return "あと {0}"; } }

		public string MilitaryMinister{ get { return "参謀"; } }

		public string ForeignMinister{ get { return "外交官"; } }

		public string ManageAllianceAplicant { get { return "申請許可"; } }

		/// <summary>
		/// The member name is spelled Infantary, and callers depend on that spelling. The text
		/// means spear soldiers.
		/// </summary>
		public string SoldierType_Infantary { get { return "槍兵"; } }

		public string SoldierType_Ranged { get { return "弓兵"; } }

		public string SoldierType_Cavalry { get { return "騎兵"; } }

		/// <summary>
		/// {0} and {1} in SoldierTypeDescription take two of these soldier-type names. The first is
		/// the type this one is strong against, the second the type it is weak against.
		/// </summary>
		public string SoldierType_Siege { get { return "攻城"; } }

		/// <summary>
		/// {0}に強く、{1}に弱い
		/// </summary>
		public string SoldierTypeDescription { get { return "{0}に強く、{1}に弱い"; } }

		#endregion


		#region Ability

		/// <summary>
		/// These category labels are for ability display groups. The Other label has the same text
		/// as the separate Other property, but they are separate members and can diverge.
		/// </summary>
		public string AbilityDisplayCategory_Economy { get { return "内政"; } }

		public string AbilityDisplayCategory_Battle { get { return "戦闘"; } }

		public string AbilityDisplayCategory_Other { get { return "その他"; } }

		public string AbilityDisplayCategory_Valiant { get { return "英雄"; } }

		#endregion


		#region TacticalSkillAttack

		/// <summary>
		/// 胴
		/// </summary>
		public string BodyPart_Body { get { return "胴"; } }

		/// <summary>
		/// 頭
		/// </summary>
		public string BodyPart_Head { get { return "頭"; } }

		/// <summary>
		/// 足
		/// </summary>
		public string BodyPart_Legs { get { return "足"; } }

		/// <summary>
		/// 手
		/// </summary>
		public string BodyPart_RightHand { get { return "手"; } }

		/// <summary>
		/// 左手
		/// </summary>
		public string BodyPart_LeftHand { get { return "左手"; } }

		/// <summary>
		/// アクセ
		/// </summary>
		public string BodyPart_Accessory { get { return "アクセ"; } }

		/// <summary>
		/// どこでも
		/// </summary>
		public string BodyPart_Any { get { return "どこでも"; } }

		#endregion


		#region UnexpectedException

		/// <summary>
		/// This message asks the user to check free space on the device. It has no placeholders, so
		/// the amount needed is not shown.
		/// </summary>
		public string IOExceptionDiskFull { get { return "容量不足で保存できませんでした。端末の空き容量を確認してください。"; } }

		/// <summary>
		/// 予期せぬエラーが発生しました。
		/// </summary>
		public string UnexpectedException { get { return "予期せぬエラーが発生しました。"; } }

		/// <summary>
		/// ゲームデータの読み込みに失敗しました
		/// </summary>
		public string AssetBundleLoadError { get { return "ゲームデータの読み込みに失敗しました"; } }

		/// <summary>
		/// ゲームデータの更新がありました
		/// </summary>
		public string GameDataVersionUpdatedError { get { return "ゲームデータの更新がありました"; } }

		/// <summary>
		/// 通信が時間切れになりました
		/// </summary>
		public string TimeoutError { get { return "通信が時間切れになりました"; } }

		/// <summary>
		/// エラー
		/// </summary>
		public string Exception { get { return "エラー"; } }

		#endregion


		#region Gray block

		public string UntilArrival { get { return "到着まで"; } }


		public string OperationDetail { get { return "部隊詳細"; } }


		public string TrackOperation { get { return "追跡"; } }


		/// <summary>
		/// These are full-width question marks, so the width matches full-width name text.
		/// </summary>
		public string UnknownName { get { return "？？？"; } }

		/// <summary>
		/// This mimics an hours:minutes display with ASCII characters, standing in for a time that
		/// cannot be shown.
		/// </summary>
		public string UnknownTime { get { return "??:??"; } }

		/// <summary>
		/// \n is a real line break inside the literal, so the message displays on two lines. ｉ is a
		/// full-width letter that refers to the info button.
		/// </summary>
		public string LackWatchtowerLevelForTrackingOperation { get { return "部隊の現在地へ移動するには監視塔のレベルが足りません\n監視塔の効果の詳細は監視塔を選択してｉボタンからご確認ください"; } }

		/// <summary>
		/// This has the same two-line layout and second line as
		/// LackWatchtowerLevelForTrackingOperation, so both should be edited together to stay
		/// consistent.
		/// </summary>
		public string LackWatchtowerLevelForSeeingOperationDetail { get { return "部隊詳細を確認するには監視塔のレベルが足りません\n監視塔の効果の詳細は監視塔を選択してｉボタンからご確認ください"; } }

		#endregion

		#region Alliance

		/// <summary>
		/// 同 盟
		/// </summary>
		public string Alliance { get { return "同 盟"; } }

		/// <summary>
		/// 脱 退
		/// </summary>
		public string LeaveAlliance { get { return "脱 退"; } }

		/// <summary>
		/// メニュー
		/// </summary>
		public string ManagementAllianceMenu { get { return "メニュー"; } }

		/// <summary>
		/// 盟 主
		/// </summary>
		public string AllianceLeader { get { return "盟 主"; } }

		/// <summary>
		/// メンバー
		/// </summary>
		public string AllianceMember { get { return "メンバー"; } }

		/// <summary>
		/// 同盟パワー
		/// </summary>
		public string AlliancePower { get { return "同盟パワー"; } }

		/// <summary>
		/// 同盟パワーランキング
		/// </summary>
		public string AlliancePowerRanking { get { return "同盟パワーランキング"; } }

		/// <summary>
		/// ランク外
		/// </summary>
		public string Unranked { get { return "ランク外"; } }

		/// <summary>
		/// レベル
		/// </summary>
		public string AllianceLevel { get { return "レベル"; } }

		/// <summary>
		/// 贈り物
		/// </summary>
		public string AllianceGift { get { return "贈り物"; } }

		/// <summary>
		/// 応援要請
		/// </summary>
		public string AllianceHelpRequest { get { return "応援要請"; } }

		/// <summary>
		/// 同盟支援
		/// </summary>
		public string AllianceHelp { get { return "同盟支援"; } }

		/// <summary>
		/// 同盟を脱退します
		/// </summary>
		public string TitleForLeaveFromAlliance { get { return "同盟を脱退します"; } }

		/// <summary>
		/// 同盟を脱退しますか？
		/// </summary>
		public string LeaveFromAlliance { get { return "同盟を脱退しますか？"; } }

		/// <summary>
		/// 未受け取りの贈り物があります\n同盟を脱退すると、未受け取りの贈り物は開ける事ができなくなりますがよろしいですか？
		/// </summary>
		public string PresentOfNonReceipt
		{
			// The literal contains \n, which produces a two-line dialog body. The first line
			// states the fact and the second asks for confirmation.
			get { return "未受け取りの贈り物があります\n同盟を脱退すると、未受け取りの贈り物は開ける事ができなくなりますがよろしいですか？"; }
		}

		/// <summary>
		/// ランクの権限
		/// </summary>
		public string AllianceRankAuthority { get { return "ランクの権限"; } }

		/// <summary>
		/// 同盟を設立
		/// </summary>
		public string EstablishAlliance{get{return "同盟を設立";}}

		/// <summary>
		/// 同盟名
		/// </summary>
		public string AllianceFullName{get{return "同盟名";}}

		/// <summary>
		/// 同盟略称
		/// </summary>
		public string AllianceAbbreviatedName{get{return "同盟略称";}}

		/// <summary>
		/// 加入申請のとき許可を必要にする
		/// </summary>
		public string PermissionNeeded{get{return "加入申請のとき許可を必要にする";}}

		/// <summary>
		/// 紹介文
		/// </summary>
		public string AllianceDescription{get{return "紹介文";}}

		/// <summary>
		/// 設立
		/// </summary>
		public string AllianceEstablishing{get{return "設立";}}

		/// <summary>
		/// 同盟設立失敗
		/// </summary>
		public string AllianceEstablishmentFailed{get{return "同盟設立失敗";}}

		/// <summary>
		/// 同盟名を入力してください
		/// </summary>
		public string PromptToInputAllianceName{get{return "同盟名を入力してください";}}

		/// <summary>
		/// 同盟略称を入力してください
		/// </summary>
		public string PromptToInputAllianceAbbreviatedName{get{return "同盟略称を入力してください";}}


		/// <summary>
		/// 討伐応援要請
		/// </summary>
		public string BossAttackRequest { get { return "討伐応援要請"; } }

		/// <summary>
		/// 応援要請はありません
		/// </summary>
		public string NoHelpRequest { get { return "応援要請はありません"; } }

		/// <summary>
		/// {0}人参加中! 絆ボーナス{1}発生!
		/// </summary>
		public string BossAttackParticipationFormat { get { return "{0}人参加中! 絆ボーナス{1}発生!"; } }

		/// <summary>
		/// 攻撃する
		/// </summary>
		public string AttackFieldBoss { get { return "攻撃する"; } }

		/// <summary>
		/// 応援に向かう
		/// </summary>
		public string GoToHelp { get { return "応援に向かう"; } }

		/// <summary>
		/// {0}
		/// </summary>
		public string ValueFormat { get { return "{0}"; } }

		/// <summary>
		/// (残り時間 {0})
		/// </summary>
		public string RemainingTimeOfBossHelpFormat { get { return "(残り時間 {0})"; } }

		/// <summary>
		/// (時間切れ)
		/// </summary>
		public string TimeOut { get { return "(時間切れ)"; } }

		/// <summary>
		/// 贈り物の数
		/// </summary>
		public string NumberOfGifts { get { return "贈り物の数"; } }


		/// <summary>
		/// 個開ける
		/// </summary>
		public string OpenMultiple { get { return "個開ける"; } }


		/// <summary>
		/// 開ける
		/// </summary>
		public string Open { get { return "開ける"; } }


		/// <summary>
		/// 贈り物はありません
		/// </summary>
		public string NoGift { get { return "贈り物はありません"; } }

		/// <summary>
		/// 加入の許可
		/// </summary>
		public string ApproveApplicants { get { return "加入の許可"; } }

		/// <summary>
		/// 同盟紹介文
		/// </summary>
		public string AllianceDescriptionSentence{get{return "同盟紹介文";}}

		/// <summary>
		/// 編集
		/// </summary>
		public string EditProfile{get{return "編集";}}


		/// <summary>
		/// 加入申請
		/// </summary>
		public string JoinApplication{get{return "加入申請";}}

		/// <summary>
		/// 変更完了
		/// </summary>
		public string ChangeCompleted{get{return "変更完了";}}

		/// <summary>
		/// This is a fixed confirmation text with no placeholders, so the new name itself is not
		/// included in the message.
		/// </summary>
		public string AllianceNameChanged{get{return "同盟の名前を変更しました";}}

		/// <summary>
		/// Like AllianceNameChanged, this takes no arguments.
		/// </summary>
		public string AllianceAbbreviatedNameChanged{get{return "同盟略称を変更しました";}}

		/// <summary>
		/// Like AllianceNameChanged, this takes no arguments. It refers to the introduction text.
		/// </summary>
		public string AllianceDescriptionSentenceChanged{get{return "紹介文を変更しました";}}

		/// <summary>
		/// おすすめ同盟
		/// </summary>
		public string RecommendedAlliance{get{return "おすすめ同盟";}}

		/// <summary>
		/// 同盟設立
		/// </summary>
		public string AllianceEstablishment{get{return "同盟設立";}}

		/// <summary>
		/// 同盟名で検索
		/// </summary>
		public string SearchByAllianceName{get{return "同盟名で検索";}}

		/// <summary>
		/// 申請中
		/// </summary>
		public string UnderApplication{get{return "申請中";}}

		/// <summary>
		/// おすすめ
		/// </summary>
		public string Recommendation{get{return "おすすめ";}}

		/// <summary>
		/// 加入申請中一覧
		/// </summary>
		public string ListOfParticipationApplication{get{return "加入申請中一覧";}}

		/// <summary>
		/// 検索結果
		/// </summary>
		public string SearchResults{get{return "検索結果";}}

		/// <summary>
		/// 申請中の同盟はありません
		/// </summary>
		public string NotFoundAllianceApplyingFor{get{return "申請中の同盟はありません";}}

		/// <summary>
		/// おすすめ同盟はありません
		/// </summary>
		public string NotFoundRecommendedAlliance{get{return "おすすめ同盟はありません";}}

		/// <summary>
		/// お探しの同盟はありません
		/// </summary>
		public string NotFoundAllianceThatSearch{get{return "お探しの同盟はありません";}}

		/// <summary>
		/// 同盟の設立には、拠点{0}レベル以上が必要です
		/// </summary>
		public string LevelNecessaryForTheAllianceEstablishment{get{return "同盟の設立には、拠点{0}レベル以上が必要です";}}

		/// <summary>
		/// 同盟名が入力されていません
		/// </summary>
		public string AllianceNameNotInput{get{return "同盟名が入力されていません";}}


		/// <summary>
		/// 同盟情報
		/// </summary>
		public string AllianceInformation{get{return "同盟情報";}}

		/// <summary>
		/// 同盟メンバー募集設定
		/// </summary>
		public string RecruitmentOfAllianceMembersSetting{get{return "同盟メンバー募集設定";}}

		/// <summary>
		/// 上記の内容がおすすめ同盟のリストに並びます
		/// </summary>
		public string ContentsMentionedAboveEqualListOfRecommendedAlliances{get{return "上記の内容がおすすめ同盟のリストに並びます";}}

		/// <summary>
		/// おすすめ同盟リストに表示する
		/// </summary>
		public string DisplayListOfRecommendedAlliances{get{return "おすすめ同盟リストに表示する";}}

		/// <summary>
		/// 加入申請のとき許可を必要にする
		/// </summary>
		public string PermissionRequireAtTimeOfParticipationApplication{get{return "加入申請のとき許可を必要にする";}}

		/// <summary>
		/// コメントを更新
		/// </summary>
		public string UpdateComment{get{return "コメントを更新";}}

		/// <summary>
		/// (許可を必要とする場合、城レベル{0}以下の人のおすすめ同盟リストには表示されなくなります）
		/// </summary>
		public string WhenPermissionNeeded{get{return "(許可を必要とする場合、城レベル{0}以下の人の\nおすすめ同盟リストには表示されなくなります）";}}

		/// <summary>
		/// 加入申請の許可設定を変更しました
		/// </summary>
		public string PermissionSettingOfParticipationApplicationChanged{get{return "加入申請の許可設定を変更しました";}}

		/// <summary>
		/// おすすめ同盟の設定を変更しました
		/// </summary>
		public string SettingOfRecommendedAllianceChanged{get{return "おすすめ同盟の設定を変更しました";}}

		/// <summary>
		/// 勧誘コメントを変更しました
		/// </summary>
		public string InduceCommentChanged{get{return "勧誘コメントを変更しました";}}

		/// <summary>
		/// 同盟シンボル
		/// </summary>
		public string AllianceSymbol{get{return "同盟シンボル";}}

		/// <summary>
		/// 選択可能な同盟シンボルがありません
		/// </summary>
		public string NoSelectableAllianceSymbol{get{return "選択可能な同盟シンボルがありません";}}

		/// <summary>
		/// 現在の役職
		/// </summary>
		public string CurrentAssignment{get{return "現在の役職";}}

		/// <summary>
		/// （それぞれの役職は同盟内に1人です。）
		/// </summary>
		public string AssignmentsMustBeDistinct{get{return "（それぞれの役職は同盟内に1人です。）";}}

		/// <summary>
		/// の役職を変更します
		/// </summary>
		public string ChangeAssignment{get{return "の役職を変更します";}}


		/// <summary>
		/// 任命の確認
		/// </summary>
		public string AssignmentConfirmation{get{return "任命の確認";}}

		/// <summary>
		/// {0}は、既に{1}さんに付与されています\n変更してもよろしいですか？
		/// </summary>
		public string AlreadyAssignedFormat{get{return "{0}は、既に{1}さんに付与されています\n変更してもよろしいですか？";}}

		/// <summary>
		/// に任命しました
		/// </summary>
		public string Assigned{get{return "に任命しました";}}

		/// <summary>
		/// 解任しました
		/// </summary>
		public string Unassigned{get{return "解任しました";}}

		/// <summary>
		/// {0}さんを、{1}に任命しました
		/// </summary>
		public string AssignedFoamat{get{return "{0}さんを、{1}に任命しました";}}

		/// <summary>
		/// {0}さんを解任しました
		/// </summary>
		public string UnassignedFormat{get{return "{0}さんを解任しました";}}

		/// <summary>
		/// 贈り物履歴はありません
		/// </summary>
		public string NoGiftHistory{get{return "贈り物履歴はありません";}}

		/// <summary>
		/// 贈り物履歴
		/// </summary>
		public string GiftHistory{get{return "贈り物履歴";}}

		/// <summary>
		/// 受け取った報酬
		/// </summary>
		public string ReceivedReward{get{return "受け取った報酬";}}

		/// <summary>
		/// 受け取り日時
		/// </summary>
		public string ReceivedDateTime{get{return "受け取り日時";}}

		/// <summary>
		/// を支援
		/// </summary>
		public string Help{get{return "を支援";}}

		/// <summary>
		/// 全員支援
		/// </summary>
		public string HelpForAll{get{return "全員支援";}}

		/// <summary>
		/// 残り{0}でリセット
		/// </summary>
		public string RemainingTimeToReset{get{return "残り{0}でリセット";}}

		/// <summary>
		/// 同盟支援はありません
		/// </summary>
		public string NoAllianceHelp{get{return "同盟支援はありません";}}

		/// <summary>
		/// 同盟メニュー
		/// </summary>
		public string AllianceMenu{get{return "同盟メニュー";}}

		/// <summary>
		/// 全員にメールを送る
		/// </summary>
		public string SendMailToAllMembers{get{return "全員にメールを送る";}}

		/// <summary>
		/// ランク別権限の確認
		/// </summary>
		public string CheckOfAuthorityAccourdingToRank{get{return "ランク別権限の確認";}}

		/// <summary>
		/// 公開プロフィールの確認/編集
		/// </summary>
		public string CheckAndEditOfPublicProfile{get{return "公開プロフィールの確認/編集";}}

		/// <summary>
		/// 同盟を解散する
		/// </summary>
		public string DissolveAlliance{get{return "同盟を解散する";}}


		/// <summary>
		/// 同盟を解散します
		/// </summary>
		public string AllianceDissolving{get{return "同盟を解散します";}}

		/// <summary>
		/// 同盟を解散しました
		/// </summary>
		public string AllianceDissolved{get{return "同盟を解散しました";}}

		/// <summary>
		/// 称号の確認
		/// </summary>
		public string CheckOfMemorialTitle{get{return "称号の確認";}}

		/// <summary>
		/// 実績の確認
		/// </summary>
		public string CheckOfAchievement{get{return "実績の確認";}}

		/// <summary>
		/// {0}を解散します\n同盟を解散すると、獲得した称号、同盟シンボルは失われ、同盟レベルも1からとなってしまいます\n解散しますか？
		/// </summary>
		public string ConfirmationDissolvingAllianceMessage{get{return "{0}を解散します\n同盟を解散すると、獲得した称号、同盟シンボルは失われ、同盟レベルも1からとなってしまいます\n解散しますか？";}}

		/// <summary>
		/// 解散
		/// </summary>
		public string Dissolution{get{return "解散";}}

		/// <summary>
		/// 本当に同盟を解散しますか？
		/// </summary>
		public string TitleForFinalConfirmationDissolving{get{return "本当に同盟を解散しますか？";}}

		/// <summary>
		/// 同盟の解散は取り消すことができません\n本当に解散しますか？
		/// </summary>
		public string FinalConfirmationDissolving{get{return "同盟の解散は取り消すことができません\n本当に解散しますか？";}}

		/// <summary>
		/// 同盟メンバーメニュー
		/// </summary>
		public string AllianceMemberMenu{get{return "同盟メンバーメニュー";}}

		/// <summary>
		/// 権限がないため、このメンバーに対する\n操作はできません
		/// </summary>
		public string NotAuthority{get{return "権限がないため、このメンバーに対する\n操作はできません";}}

		/// <summary>
		/// ランクを変更する
		/// </summary>
		public string ChangeRank{get{return "ランクを変更する";}}

		/// <summary>
		/// 役職を任命/解任する
		/// </summary>
		public string AssignOrUnassign{get{return "役職を任命/解任する";}}

		/// <summary>
		/// 盟主を交代する
		/// </summary>
		public string SwitchLeader{get{return "盟主を交代する";}}

		/// <summary>
		/// {0}さんに盟主を交代します\nよろしいですか？\n盟主権限を交代すると、あなたの盟主の任が解かれ、ランクは4になります
		/// </summary>
		public string ConfirmationSwitchingLeader{get{return "{0}さんに盟主を交代します\nよろしいですか？\n盟主権限を交代すると、あなたの盟主の任が解かれ、ランクは4になります";}}

		/// <summary>
		/// 同盟から除名する
		/// </summary>
		public string KickOutFromAlliance{get{return "同盟から除名する";}}

		/// <summary>
		/// 交代
		/// </summary>
		public string Switch{get{return "交代";}}

		/// <summary>
		/// 盟主を交代しました
		/// </summary>
		public string AllianceLeaderSwitched{get{return "盟主を交代しました";}}

		/// <summary>
		/// {0}さんへ、盟主を交代しました\n{1}は、盟主の任を解かれました
		/// </summary>
		public string AllianceLeaderSwitchedFormat{get{return "{0}さんへ、盟主を交代しました\n{1}は、盟主の任を解かれました";}}

		/// <summary>
		/// 同盟メンバーを除名します
		/// </summary>
		public string KickOutAllianceMemberFromAlliance{get{return "同盟メンバーを除名します";}}

		/// <summary>
		/// {0}さんを除名します\nよろしいですか？
		/// </summary>
		public string ConfirmationKickOutAllianceMemberFromAllianceFormat{get{return "{0}さんを除名します\nよろしいですか？";}}

		/// <summary>
		/// 除名
		/// </summary>
		public string KickOut{get{return "除名";}}

		/// <summary>
		/// 除名しました
		/// </summary>
		public string KickedOut{get{return "除名しました";}}

		/// <summary>
		/// {0}さんを、同盟から除名しました
		/// </summary>
		public string KickedOutFormat{get{return "{0}さんを、同盟から除名しました";}}

		/// <summary>
		/// ランクの変更
		/// </summary>
		public string TitleForChangeRank{get{return "ランクの変更";}}

		/// <summary>
		/// 自分より下位のランクのみ変更できます
		/// </summary>
		public string ChangeOnlyRankBelowOneself{get{return "自分より下位のランクのみ変更できます";}}

		/// <summary>
		/// 現在のランク
		/// </summary>
		public string CurrentRank{get{return "現在のランク";}}

		/// <summary>
		/// のランクを変更します
		/// </summary>
		public string RankChanging{get{return "のランクを変更します";}}

		/// <summary>
		/// ランク変更完了
		/// </summary>
		public string ChangeRankCompleted{get{return "ランク変更完了";}}

		/// <summary>
		/// {0}さんを、ランク{1}からランク{2}に変更しました
		/// </summary>
		public string ChangeRankCompletedFormat{get{return "{0}さんを、ランク{1}からランク{2}に変更しました";}}

		/// <summary>
		/// 集合完了
		/// </summary>
		public string Marshaled{get{return "集合完了";}}

		/// <summary>
		/// 部隊
		/// </summary>
		public string Troops{get{return "部隊";}}

		/// <summary>
		/// 援軍
		/// </summary>
		public string Reinforcement{get{return "援軍";}}

		/// <summary>
		/// 援軍メンバー
		/// </summary>
		public string ReinforcementMember{get{return "援軍メンバー";}}

		/// <summary>
		/// 部隊数
		/// </summary>
		public string NumberOfTroops{get{return "部隊数";}}

		/// <summary>
		/// 兵士数
		/// </summary>
		public string NumberOfSoldier{get{return "兵士数";}}

		/// <summary>
		/// 援軍を送る
		/// </summary>
		public string Reinforce{get{return "援軍を送る";}}

		/// <summary>
		/// 距離が遠すぎて援軍に向かえません\n最大行軍距離は{0}です
		/// </summary>
		public string DistanceTooFarCannotReinforcementFormat{get{return "距離が遠すぎて援軍に向かえません\n最大行軍距離は{0}です";}}

		/// <summary>
		/// 援軍はありません
		/// </summary>
		public string NoReinforcement{get{return "援軍はありません";}}

		/// <summary>
		/// お知らせはありません
		/// </summary>
		public string NoAnnouncement{get{return "お知らせはありません";}}

		/// <summary>
		/// 削除
		/// </summary>
		public string RemoveBookmark{get{return "削除";}}

		/// <summary>
		/// 編集
		/// </summary>
		public string EditBookmark{get{return "編集";}}

		/// <summary>
		/// 移動
		/// </summary>
		public string MoveBookmark{get{return "移動";}}

		/// <summary>
		/// ブックマーク一覧
		/// </summary>
		public string ListOfBookmark{get{return "ブックマーク一覧";}}

		/// <summary>
		/// 登録数
		/// </summary>
		public string LabelForBookmarkCapacity{get{return "登録数";}}

		/// <summary>
		/// お気に入り
		/// </summary>
		public string Favorite{get{return "お気に入り";}}

		/// <summary>
		/// 友好
		/// </summary>
		public string Friendly{get{return "友好";}}

		/// <summary>
		/// 敵対
		/// </summary>
		public string Hostile{get{return "敵対";}}

		/// <summary>
		/// ブックマークはありません
		/// </summary>
		public string NoBookmark{get{return "ブックマークはありません";}}

		/// <summary>
		/// ブックマーク登録上限
		/// </summary>
		public string TitleForBookmarkCapacity{get{return "ブックマーク登録上限";}}

		/// <summary>
		/// ブックマーク登録数が上限に達しているため、\nブックマークを登録することができません
		/// </summary>
		public string BookmarkFull{get{return "ブックマーク登録数が上限に達しているため、\nブックマークを登録することができません";}}

		/// <summary>
		/// ブックマーク登録数を拡張
		/// </summary>
		public string BookmarkCapacityExtend{get{return "ブックマーク登録数を拡張";}}

		/// <summary>
		/// ブックマークを削除
		/// </summary>
		public string BookmarkRemoving{get{return "ブックマークを削除";}}

		/// <summary>
		/// ブックマーク
		/// </summary>
		public string Bookmark{get{return "ブックマーク";}}

		/// <summary>
		/// 登録名
		/// </summary>
		public string BookmarkName{get{return "登録名";}}

		/// <summary>
		/// カテゴリ
		/// </summary>
		public string BookmarkType{get{return "カテゴリ";}}

		/// <summary>
		/// 登録
		/// </summary>
		public string AddBookmark{get{return "登録";}}

		/// <summary>
		/// {0}を登録しますか？
		/// </summary>
		public string ConfirmAddBookmarkFormat{get{return "{0}を登録しますか？";}}

		/// <summary>
		/// ブースト
		/// </summary>
		public string Boost{get{return "ブースト";}}

		/// <summary>
		/// この環境では購入出来ません
		/// </summary>
		public string PurchaseInPlatformDenied{get{return "この環境では購入出来ません";}}

		/// <summary>
		/// すべて見る
		/// </summary>
		public string SeeAllReward{get{return "すべて見る";}}

		/// <summary>
		/// ゴールド購入
		/// </summary>
		public string PurchaseChargeCoin{get{return "ゴールド購入";}}

		/// <summary>
		/// 課金ゴールドの確認
		/// </summary>
		public string LabelForPurchaseDetail{get{return "課金ゴールドの確認";}}

		/// <summary>
		/// 利用規約
		/// </summary>
		public string LabelForTermsOfService{get{return "利用規約";}}

		/// <summary>
		/// 特定商取引に基づく表記
		/// </summary>
		public string LabelForTrade{get{return "特定商取引に基づく表記";}}

		/// <summary>
		/// 資金決済法に基づく表示
		/// </summary>
		public string LabelForSettlement{get{return "資金決済法に基づく表示";}}

		/// <summary>
		/// 期限切れのためこの商品は購入できません
		/// </summary>
		public string PurchaseItemDeniedBecauseOfExpiration{get{return "期限切れのためこの商品は購入できません";}}

		/// <summary>
		/// 購入上限に達しているのでこの商品は購入できません
		/// </summary>
		public string PurchaseItemDeniedBecauseOfCapacity{get{return "購入上限に達しているのでこの商品は購入できません";}}

		/// <summary>
		/// 購入がキャンセルされました
		/// </summary>
		public string PurchaseCanceled{get{return "購入がキャンセルされました";}}

		/// <summary>
		/// 施設が建設されていません\n建設してください
		/// </summary>
		public string NoBuilding{get{return "施設が建設されていません\n建設してください";}}

		/// <summary>
		/// 未受け取りのプレゼントが{0}件あります\n確認しますか？
		/// </summary>
		public string PromptToReceiveSystemGiftFormat{get{return "未受け取りのプレゼントが{0}件あります\n確認しますか？";}}

		/// <summary>
		/// 拠点の状況
		/// </summary>
		public string EmpireStatus{get{return "拠点の状況";}}

		/// <summary>
		/// 施設一覧
		/// </summary>
		public string ListOfBuilding{get{return "施設一覧";}}

		/// <summary>
		/// 市街の建物
		/// </summary>
		public string InsideBuilding{get{return "市街の建物";}}

		/// <summary>
		/// 郊外の建物
		/// </summary>
		public string OutsideBuilding{get{return "郊外の建物";}}

		/// <summary>
		/// 内政の詳細
		/// </summary>
		public string EconomyDetail{get{return "内政の詳細";}}

		/// <summary>
		/// ボーナス内訳
		/// </summary>
		public string BonusDetails{get{return "ボーナス内訳";}}

		/// <summary>
		/// 資源の詳細
		/// </summary>
		public string ResourceDetail{get{return "資源の詳細";}}

		/// <summary>
		/// 生産施設一覧
		/// </summary>
		public string ListOfProductionBuilding{get{return "生産施設一覧";}}

		/// <summary>
		/// 生産量
		/// </summary>
		public string AmountOfProduction{get{return "生産量";}}

		/// <summary>
		/// 部隊情報
		/// </summary>
		public string TroopsInformation{get{return "部隊情報";}}

		/// <summary>
		/// ボーナス合計
		/// </summary>
		public string TotalBonus{get{return "ボーナス合計";}}

		/// <summary>
		/// 食料消費
		/// </summary>
		public string FoodConsumption{get{return "食料消費";}}

		/// <summary>
		/// 使う
		/// </summary>
		public string UseConsumable{get{return "使う";}}

		/// <summary>
		/// アイテムを所持していません
		/// </summary>
		public string NoPossessedConsumable{get{return "アイテムを所持していません";}}

		/// <summary>
		/// アイテム
		/// </summary>
		public string Consumable{get{return "アイテム";}}

		/// <summary>
		/// 戦争
		/// </summary>
		public string Comabt{get{return "戦争";}}

		/// <summary>
		/// 時短
		/// </summary>
		public string Shortning{get{return "時短";}}

		/// <summary>
		/// その他
		/// </summary>
		public string Other{get{return "その他";}}

		/// <summary>
		/// 称号保持者
		/// </summary>
		public string EffectiveTitleHolder{get{return "称号保持者";}}

		/// <summary>
		/// 王国称号
		/// </summary>
		public string EffectiveTitle{get{return "王国称号";}}

		/// <summary>
		/// 王国称号はありません
		/// </summary>
		public string NoEffectiveTitle{get{return "王国称号はありません";}}

		/// <summary>
		/// 検索
		/// </summary>
		public string Search{get{return "検索";}}

		/// <summary>
		/// 任命確認
		/// </summary>
		public string AssignConfirmation{get{return "任命確認";}}

		/// <summary>
		/// 王国称号任命
		/// </summary>
		public string AssignEffectiveTitle{get{return "王国称号任命";}}

		/// <summary>
		/// 任命プレイヤー検索
		/// </summary>
		public string SearchEffectiveTitleHolder{get{return "任命プレイヤー検索";}}

		/// <summary>
		/// プレイヤー名が入力されていません
		/// </summary>
		public string UserNameNotInput{get{return "プレイヤー名が入力されていません";}}

		/// <summary>
		/// 一致するプレイヤーが見つかりません
		/// </summary>
		public string NotFoundUserNameAcord{get{return "一致するプレイヤーが見つかりません";}}

		/// <summary>
		/// 制覇同盟
		/// </summary>
		public string DominatedAlliance{get{return "制覇同盟";}}

		/// <summary>
		/// 制覇同盟は存在しません
		/// </summary>
		public string DominatedAllianceNotExist{get{return "制覇同盟は存在しません";}}

		/// <summary>
		/// 保護期間中
		/// </summary>
		public string DuringProtectionTime{get{return "保護期間中";}}

		/// <summary>
		/// 制圧完了まであと
		/// </summary>
		public string TimeToDominationCompleted{get{return "制圧完了まであと";}}

		/// <summary>
		/// 願い
		/// </summary>
		public string Wish{get{return "願い";}}

		/// <summary>
		/// 叡智の塔に願いを伝えました
		/// </summary>
		public string WishUponCrystalCastle{get{return "叡智の塔に願いを伝えました";}}

		/// <summary>
		/// 叶えられる願いはありません
		/// </summary>
		public string NoGrantableWish{get{return "叶えられる願いはありません";}}

		/// <summary>
		/// 願いが終了するまで
		/// </summary>
		public string UntilWishFinished{get{return "願いが終了するまで";}}

		/// <summary>
		/// 願いが発動するまで
		/// </summary>
		public string UntilWishGranted{get{return "願いが発動するまで";}}

		/// <summary>
		/// 制覇同盟はありません
		/// </summary>
		public string NoDominatedAlliance{get{return "制覇同盟はありません";}}

		/// <summary>
		/// 一度願いを決めると変更できません\nこの願いを叶えますか？
		/// </summary>
		public string ConfirmationWishDecisionOneTimeOnly{get{return "一度願いを決めると変更できません\nこの願いを叶えますか？";}}

		/// <summary>
		/// 叶える
		/// </summary>
		public string DecidedWish{get{return "叶える";}}

		/// <summary>
		/// 残り時間
		/// </summary>
		public string RemainingTime{get{return "残り時間";}}

		/// <summary>
		/// このプレイヤーを任命しますか？
		/// </summary>
		public string ConfirmationAssignUser{get{return "このプレイヤーを任命しますか？";}}

		/// <summary>
		/// \nすでに王国称号を保有している場合は上書きされます
		/// </summary>
		public string OverwrittenIfPossessed{get{return "\nすでに王国称号を保有している場合は上書きされます";}}

		/// <summary>
		/// 称号名：{0}
		/// </summary>
		public string EffectiveTitleNameFormat{get{return "称号名：{0}";}}

		/// <summary>
		/// 現在の称号保有者
		/// </summary>
		public string CurrentEffectiveTitleHolder{get{return "現在の称号保有者";}}

		/// <summary>
		/// 新たに任命
		/// </summary>
		public string NewAssign{get{return "新たに任命";}}

		/// <summary>
		/// この権限は変更できません
		/// </summary>
		public string DisallowedToChange{get{return "この権限は変更できません";}}

		/// <summary>
		/// 権限がないため、この操作はできません
		/// </summary>
		public string OperationDisallowedBecauseOfNoAuthority{get{return "権限がないため、この操作はできません";}}

		/// <summary>
		/// グレード
		/// </summary>
		public string Grade{get{return "グレード";}}

		/// <summary>
		/// 未使用/総数
		/// </summary>
		public string LabelForEnhancerQuantity{get{return "未使用/総数";}}

		/// <summary>
		/// アビリティ
		/// </summary>
		public string Ability{get{return "アビリティ";}}

		/// <summary>
		/// はずす
		/// </summary>
		public string RemoveEnhancer{get{return "はずす";}}

		/// <summary>
		/// つける
		/// </summary>
		public string AddEnhancer{get{return "つける";}}

		/// <summary>
		/// 強化
		/// </summary>
		public string UpgradeEnhancer{get{return "強化";}}

		/// <summary>
		/// {0} に 
		/// </summary>
		public string UponFormat{get{return "{0} に ";}}

		/// <summary>
		/// {0} をセットします\nよろしいですか？
		/// </summary>
		public string ConfirmationAddEnhancerFormat{get{return "{0} をセットします\nよろしいですか？";}}

		/// <summary>
		/// カード
		/// </summary>
		public string Enhancer{get{return "カード";}}

		/// <summary>
		/// 並べ替え
		/// </summary>
		public string SortEnhancer{get{return "並べ替え";}}

		/// <summary>
		/// カードがありません
		/// </summary>
		public string NoEnhancer{get{return "カードがありません";}}

		/// <summary>
		/// ヘルプ
		/// </summary>
		public string TitleForHelp{get{return "ヘルプ";}}

		#endregion

	}
}
