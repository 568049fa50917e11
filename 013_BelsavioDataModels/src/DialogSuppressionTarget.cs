namespace Belsavio.DataModels {
	/// <summary>
	/// Numbered from 1 in order; appending at the end keeps saved suppression settings mapped to
	/// the right alert.
	/// </summary>
	public enum DialogSuppressionTarget {
		/// <summary>
		/// テレポート範囲に行軍時間が掛かる部隊が交差する場合に表示するアラートを抑制します。
		/// </summary>
		MarchIntersectsTeleportAreas = 1,
		/// <summary>
		/// 生産不可な兵種がある場合に表示するアラートを抑制します。
		/// </summary>
		SoldierCreationIsDeficient,
		/// <summary>
		/// 施設レベルが規定未満の状態で短縮ブーストを消費する場合に表示するアラートを抑制します。
		/// </summary>
		OnUsingCollectionSpeedBoost,
		/// <summary>
		/// 所有しているのと同じ装備を成果、購入する場合に表示するアラートを抑制します。
		/// </summary>
		DuplicateEquipment,
		/// <summary>
		/// テレポートセンターの地下施設が建設中の場合に表示するアラートを抑制します。
		/// </summary>
		TeleportCentral,
		/// <summary>
		/// 第二テレポート範囲がパーした状態でテレポートを開始する場合に表示するアラートを抑制します。
		/// </summary>
		TeleportSecondaryArea,
		/// <summary>
		/// 日と月の館施設がライトモードの状態で部隊を出征する場合に表示するアラートを抑制します。
		/// </summary>
		MarchWithinLightMode,
		/// <summary>
		/// ボスが本アタック視状態の時に日と月の館施設が明月、もしくはポータブルアカウントが未登録の状態で出征を試みる
		/// 際に最その通知するアラートを抑制します。
		/// </summary>
		AdditionalBossAttackCount, 
		/// <summary>
		/// ボスが本アタック解除状態の時に日と月の館施設が明月、かつポータブルアカウントが登録済の状態で出征を試みる
		/// 際に最その通知するアラートを抑制します。
		/// </summary>
		AdditionalBossAttackCountIsLimited,
		/// <summary>
		/// VIP副ブースト施設建設中のAP射手ブーストを昇格するア副ブーストであった場合に表示するアラートを抑制します。
		/// </summary>
		VipActivationBoostTimeExtending,
		/// <summary>
		/// ボス討伐中の状態で「エネルギー手動使用」の設定がONの状態で出征を試みる際に表示するアラートを抑制します。
		/// <para>															</para>
		/// <para>			※この抑制対象はアイドル施設のHPが5未満の状態の時にも適用されます。			</para>
		/// </summary>
		MarchFieldBossWithUseEnergyManually,
		/// <summary>											
		/// 研究の拡大項目を振り分ける際に「世界の年が不十分です」というアラートを抑制します。
		/// <para>											</para>
		/// <para> ※ このアラートは研究完了までの日数（世界の年）が足りない場合に発生します。	</para>
		/// </summary>
		LackOfWorldAgeAtResearchAbilityTreeSelection,
		/// <summary>											
		/// テレポート予供隊が到着し、「テレポート部隊到着」アラートが表示されている最中にテレポート作成搭乗させを
		/// 試みる際に別「既に増隊を受け取っている場合、テレポートを実施できません。」の表示を抑制します。
		/// 局「既に増隊を受け取っている場合テレポートを実施できません。」というアラートもここで指定する抑制対象に変
		/// 更された。
		/// <para>											</para>
		/// <para> ※ このアラートは、テレポート部隊到着アラートを「受け取る」操作相当以外を行った際に発生します。</para>	
		/// </summary>
		TeleportWhileHavingReceivedReinforcement,
		WarStart,
		FarmStart,
		DungeonStart,
		ConquestStart,
	}
}
