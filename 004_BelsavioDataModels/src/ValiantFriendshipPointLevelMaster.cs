/*
 * Holds one friendship-point level row: its point threshold, optional abilities, attained voices
 * and required grade. Its point threshold is exposed as RequiredExp, so a list of these rows works
 * with GetLevelIndex. The constructors pass abilities through DeepClone and copy voices into a new
 * array.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
	public class ValiantFriendshipPointLevelMaster : ILevelIndex {
		[Match("required_point")]
		public long? RequiredPoint { get; set; }
		/// <summary>
		/// Points stand in as experience: RequiredPoint 300 means GetLevelIndex stops at this row
		/// while points are below 300.
		/// </summary>
		public long? RequiredExp => RequiredPoint;

		[Match("ability")]
		public ValiantTemplateAbility ValiantTemplateAbility { get; set; }
		/// <summary>
		/// Null when no template ability is set, not an empty sequence.
		/// </summary>
		public IEnumerable<AbilityIndexedValue> GetValiantTemplateAbilities() => ValiantTemplateAbility?.Abilities;

		[Match("valiant_ability")]
		public ValiantAbility ValiantAbility { get; set; }
		public IEnumerable<AbilityIndexedValue> GetValiantAbilities() => ValiantAbility?.Abilities;

		// 得られる真名ボイスのキャラクターリスト
		[Match("attained_voices")]
		public string[] AttainedVoices { get; set; }

		// 必要グレード
		[Match("required_grade")]
		public int RequiredGrade { get; set; }

		public bool HasTemplateAbility => ValiantTemplateAbility != null;
		public string TemplateAbilityName => ValiantTemplateAbility?.Name;
		public string TemplateAbilityDescription => ValiantTemplateAbility?.Description;

		public ValiantFriendshipPointLevelMaster() { }
		public ValiantFriendshipPointLevelMaster(
			long? requiredPoint, ValiantTemplateAbility valiantTemplateAbility, ValiantAbility valiantAbility, IEnumerable<string> attainedVoices, int requiredGrade
		) {
			RequiredPoint = requiredPoint;
			// Null arguments leave these properties null.
			if (valiantTemplateAbility != null) ValiantTemplateAbility = valiantTemplateAbility.DeepClone();
			if (valiantAbility != null) ValiantAbility = valiantAbility.DeepClone();
			if (attainedVoices != null) AttainedVoices = attainedVoices.ToArray();
			RequiredGrade = requiredGrade;
		}

		/// <summary>
		/// Copy constructor; it reuses the main constructor, so the same cloning applies.
		/// </summary>
		public ValiantFriendshipPointLevelMaster(ValiantFriendshipPointLevelMaster x)
		: this(x.RequiredPoint, x.ValiantTemplateAbility, x.ValiantAbility, x.AttainedVoices, x.RequiredGrade) { }
	}
}
