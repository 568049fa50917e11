/*
 * Keeps track of the actors on a drama scene by alignment and sends per-actor commands to them.
 * ShowActor replaces any actor already at the same alignment and returns both the new and the
 * displaced model so a view can swap them. The face, emotion, effect, hide, message and cursor
 * calls look up the actor at a position and do nothing if none is there. The review URL, movie
 * volume and review request are read through the quest model passed to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.UI;

namespace Belsavio.Common.Drama
{
	/// <summary>
	/// ドラマダイアログのモデル。
	/// </summary>
	public class DramaDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// DramaActionに設定されていない場合のデフォルトの表示時間。
		/// </summary>
		public const float DefaultDuration = 0.1f;

		/// <summary>
		/// クエスト情報。
		/// </summary>
		private QuestModel _questModel;

		/// <summary>
		/// 会話。
		/// </summary>
		public DramaLibretto[] Librettos { get; private set; }

		/// <summary>
		/// クエストクリア評価用URL
		/// </summary>
		public string ReviewUrl
		{
			get { return this._questModel.ReviewUrl; }
		}

		/// <summary>
		/// スキップが可能かどうか。
		/// </summary>
		public bool CanSkip { get; private set; }

		public bool IsVoiceEnabled { get; private set; }

		/// <summary>
		/// Only ShowActor adds to this list, and it first removes any entry at the same alignment,
		/// so no two entries share a position.
		/// </summary>
		private List<DramaActorContentModel> _actorContents = new List<DramaActorContentModel>();

		/// <summary>
		/// 動画音量
		/// </summary>
		public float MovieVolume
		{
			get { return this._questModel.MovieVolume; }
		}

		/// <summary>
		/// DramaDialogModelを初期化します。
		/// </summary>
		/// <param name="librettos">ダイアログ。</param>
		/// <param name="canSkip">スキップ可能かどうか。</param>
		public DramaDialogModel(QuestModel questModel, DramaLibretto[] librettos, bool canSkip, bool isVoiceEnabled)
		{
			this._questModel = questModel;
			this.Librettos = librettos;
			this.CanSkip = canSkip;
			this.IsVoiceEnabled = isVoiceEnabled;
		}

		public int GetActorCount(DramaAlignmentType type)
		{
			// Counts the actors whose position's GetAlignmentType result equals type. The count is
			// zero when no actors are shown.
			return _actorContents.Count(x => x.Position.GetAlignmentType() == type);
		}

		public ShowActorArg ShowActor(DramaActionShowActor showActor)
		{
			var alignment = showActor.Alignment;

			// 同じ向きの人がいたら削除する。
			var removed = FindCharacterContentModel(alignment);
			if (removed != null)
				_actorContents.Remove(removed);

			// A missing AppearanceType becomes DramaAppearanceType.None, and a missing duration
			// falls back to DefaultDuration through GetDuration.
			var added = new DramaActorContentModel(
				alignment,
				showActor.ImageId,
				GetDuration(showActor),
				showActor.FacialType,
				showActor.EmotionType,
				showActor.AppearanceType != null
					? showActor.AppearanceType.Value
					: DramaAppearanceType.None
			);

			_actorContents.Add(added);
			// Removed is null when no actor stood at that alignment.
			return new ShowActorArg(added, removed);
		}

		private DramaActorContentModel FindCharacterContentModel(DramaAlignment alignment)
		{
			return _actorContents.FirstOrDefault(x => x.Position == alignment);
		}

		/// <summary>
		/// Returns the removed model. When nothing is at that alignment it returns null and leaves
		/// the list unchanged.
		/// </summary>
		public DramaActorContentModel RemoveCharacterContentModel(DramaAlignment alignment)
		{
			var removed = FindCharacterContentModel(alignment);
			if (removed != null)
				_actorContents.Remove(removed);
			return removed;
		}

		internal void EffectActor(DramaActionEffectActor effectActor)
		{
			var model = FindCharacterContentModel(effectActor.Alignment);
			if (model == null)
				return;

			model.SetEffectActor(effectActor);
		}

		internal void SetActorface(DramaAlignment position, FacialType face)
		{
			var model = FindCharacterContentModel(position);
			if (model == null)
				return;

			model.SetFaceType(face);
		}

		internal void SetEmotion(DramaAlignment position, EmotionType emotion)
		{
			var model = FindCharacterContentModel(position);
			if (model == null)
				return;

			model.SetEmotionType(emotion);
		}

		internal void HideActor(DramaActionHideActor hideActor)
		{
			var model = FindCharacterContentModel(hideActor.Alignment);
			if (model == null)
				return;

			model.SetHideActor(hideActor);
		}

		public void SetFocus(IEnumerable<DramaAlignment> alignments)
		{
			foreach (var model in _actorContents)
			{
				// Every actor is updated. Those whose position appears in alignments get focus and
				// all others lose it, so an empty sequence unfocuses everyone.
				var focus = alignments.Any(x => x == model.Position);
				model.SetFocus(focus);
			}
		}

		public void SetMessage(DramaAlignment position, string message)
		{
			var model = FindCharacterContentModel(position);
			if (model == null)
				return;

			model.SetMessage(message);
		}

		public void HideCursor(DramaAlignment position)
		{
			var model = FindCharacterContentModel(position);
			if (model == null)
				return;

			model.HideCursor();
		}

		public Task ReviewApplicationAsync()
		{
			return this._questModel.ReviewApplicationAsync();
		}

		public static float GetDuration(DramaAction dramaAction)
		{
			// A null duration yields DefaultDuration. For example, an action with no duration
			// gives 0.1, while a duration of 2 gives 2.
			return (float?)dramaAction.Duration ?? DefaultDuration;
		}

		/// <summary>
		/// Returned by ShowActor. It pairs the new actor model with the one it displaced, which may
		/// be null.
		/// </summary>
		public struct ShowActorArg
		{
			public ShowActorArg(DramaActorContentModel added, DramaActorContentModel removed)
			{
				Added = added;
				Removed = removed;
			}

			public DramaActorContentModel Added { get; private set; }
			public DramaActorContentModel Removed { get; private set; }
		}

		/// <summary>
		/// Opens the log of the lines spoken so far; set by whoever shows the drama.
		/// </summary>
		public LogPageCommand ToLogPageCommand { get; set; }

		/// <summary>
		/// Wraps a delegate. Execute forwards the logs it is given to that delegate unchanged.
		/// </summary>
		public class LogPageCommand
		{
			private readonly System.Action<IEnumerable<DramaLogContentModel>> _execute;

			public LogPageCommand(System.Action<IEnumerable<DramaLogContentModel>> execute)
			{
				_execute = execute;
			}

			public void Execute(IEnumerable<DramaLogContentModel> dramaLogs)
			{
				_execute(dramaLogs);
			}
		}
	}
}
