/*
 * Builds the data behind a resource test page from a group model. The constructor splits the
 * group's actor image ids into hero and NPC sets and its animation image ids into still and effect
 * sets. It turns each id into a DramaMaster of generated dramas and wraps each master in a content
 * model for list views. It also builds audio lists for BGM and sound effects, sorted by file name
 * and led by an entry with no resource. The voice list stays null until SetVoiceCharacterPath
 * filters the group's voices and raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IO = System.IO;
using GeneratedCommon;
using WelneLio;
using WelneLio.Audio;
using WelneLio.ComponentModel;
using WelneLio.Loader;
using Belsavio.DataModels;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesDramaAssetPageModel : DisposeOnDetachingBindableBase
	{
		// constructor

		public TestResourcesDramaAssetPageModel(TestResourcesGroupModel groupModel)
		{
			// Must be assigned first, because the Create methods below read GroupModel when
			// ToArray forces their lazy sequences inside this constructor.
			GroupModel = groupModel;

			// Ids of 10001 or more go to heroes and ids of 10000 or less go to NPCs, so 10000
			// itself counts as an NPC.
			HeroActorDramas = CreateDramaActorTestDramas(true)
				.Select(x => new TestResourcesDramaContentModel(x))
				.ToArray();

			NpcActorDramas = CreateDramaActorTestDramas(false)
				.Select(x => new TestResourcesDramaContentModel(x))
				.ToArray();

			// Here false selects still images. The image split puts 10000 in the effect set,
			// unlike the actor split above.
			TextureImageDramas = CreateDramaImageTestDramas(false)
				.Select(x => new TestResourcesDramaContentModel(x))
				.ToArray();

			EffectImageDramas = CreateDramaImageTestDramas(true)
				.Select(x => new TestResourcesDramaContentModel(x))
				.ToArray();

			// These lists are built once. Their setters are private and nothing below reassigns
			// them, unlike the voice list.
			BgmContentModels = CreateAudioContentModel(groupModel.BgmResourceInfos, AudioCategories.Bgm).ToArray();
			SeContentModels = CreateAudioContentModel(groupModel.SeResourceInfos, AudioCategories.SoundEffect).ToArray();
		}



		// instance property

		/// <summary>
		/// 主人公アクターテスト用ドラマを取得します。
		/// </summary>
		public TestResourcesDramaContentModel[] HeroActorDramas {get; private set;}

		/// <summary>
		/// 非主人公アクターテスト用ドラマを取得します。
		/// </summary>
		public TestResourcesDramaContentModel[] NpcActorDramas { get; private set; }

		/// <summary>
		/// 静止画テスト用ドラマを取得します。
		/// </summary>
		public TestResourcesDramaContentModel[] TextureImageDramas { get; private set; }

		/// <summary>
		/// 動画テスト用ドラマを取得します。
		/// </summary>
		public TestResourcesDramaContentModel[] EffectImageDramas { get; private set; }

		/// <summary>
		/// BGM用音声ページデータモデルを取得します。
		/// </summary>
		public TestResourcesAudioContentModel[] BgmContentModels { get; private set; }

		/// <summary>
		/// SE用音声ページデータモデルを取得します。
		/// </summary>
		public TestResourcesAudioContentModel[] SeContentModels { get; private set; }

		/// <summary>
		/// 人物ボイス用音声ページデータモデルを取得します。
		/// </summary>
		public TestResourcesAudioContentModel[] VoiceContentModels { get; private set; }



		// private property

		/// <summary>
		/// グループデータモデルを取得します。
		/// </summary>
		private TestResourcesGroupModel GroupModel { get; set; }



		// instance method

		private IEnumerable<TestResourcesAudioContentModel> CreateAudioContentModel
			(IEnumerable<IResourceInfo> resourceInfos, AudioCategory audioCategory)
		{
			var models = new List<TestResourcesAudioContentModel>();
			// Leading entry with no resource info, so a list built from no resources still has one
			// item.
			models.Add(new TestResourcesAudioContentModel(null, audioCategory));
			// Sorted by the file name part of each Url only, so "y/a.ogg" comes before "x/b.ogg".
			models.AddRange
				(resourceInfos
					.OrderBy(x => IO.Path.GetFileName(x.Url))
					.Select(x => new TestResourcesAudioContentModel(x, audioCategory))
				);
			return models.ToArray();
		}

		/// <summary>
		/// Keeps the group's voice resources whose folder path holds the given path exactly at
		/// index 6, then rebuilds the voice list.
		/// </summary>
		public void SetVoiceCharacterPath(string path)
		{
			var resourceInfos = GroupModel.VoiceResourceInfos
				.Where(x => Match(path, x));
			VoiceContentModels = CreateAudioContentModel(resourceInfos, AudioCategories.Voice).ToArray();
			// Without this notification, views bound to VoiceContentModels keep showing the
			// previous list.
			OnPropertyChanged("VoiceContentModels");
		}

		private static bool Match(string path, IResourceInfo x)
		{
			var path2 = x.ToFolderPath();
			// The search starts at index 6, the length of "Voice/", and only a hit exactly there
			// counts. With folder "Voice/abc/", path "abc" gives 6 and matches, while "bc" gives 7
			// and does not.
			var i = path2.IndexOf(path, "Voice/".Length);
			return i == 6;
		}


		/// <summary>
		/// アクターテスト用ドラマを作成します。
		/// </summary>
		/// <param name="isHero">主人公フラグ（主人公：true, NPC：false</param>
		private IEnumerable<DramaMaster> CreateDramaActorTestDramas(bool isHero)
		{
			var actorImageIds = GroupModel.DramaActorImageIds
				.Where(x => isHero ? x > 10000 : x < 10001);

			foreach (var imageId in actorImageIds) {
				// Every generated master has Id int.MinValue, which the drama list view shows
				// without an id prefix. Its title is the id padded to five digits, so 42 becomes
				// "00042".
				yield return new DramaMaster (int.MinValue, imageId.ToString ("00000"),
					CreateActorDramas (imageId).ToArray());
			}
		}

		/// <summary>
		/// アクター が全アライメントで再生されるドラマを作成します。
		/// </summary>
		private IEnumerable<Drama> CreateActorDramas(int imageId)
		{
			// Four dramas per actor: the centre alone, then the pairs left and right, far and
			// close, and top and bottom.
			yield return CreateActorDrama(imageId, new[] { DramaAlignment.Center});
			yield return CreateActorDrama (imageId, new[] { DramaAlignment.Left, DramaAlignment.Right });
			yield return CreateActorDrama (imageId, new[] { DramaAlignment.Far, DramaAlignment.Close });
			yield return CreateActorDrama (imageId, new[] { DramaAlignment.Top, DramaAlignment.Bottom });
		}

		/// <summary>
		/// アクターを指定したアライメントで一定間隔で移動するドラマを作成します。
		/// </summary>
		/// <param name="imageId">アクターID</param>
		/// <param name="alignments">アクターを表示するアライメント</param>
		/// <returns>アクターが移動するドラマ</returns>
		private Drama CreateActorDrama(int imageId, DramaAlignment[] alignments)
		{
			return new Drama {
				Title = imageId.ToString (),
				Triggers = new DramaTrigger[] { new DramaTriggerInstantly () },
				Librettos = CreateDramaActorLibrettos (imageId, alignments).ToArray ()
			};
		}

		/// <summary>
		/// アクターを指定したアライメントで表示するドラマを時系列で作成します
		/// </summary>
		/// <param name="imageId">アクターID</param>
		/// <param name="alignments">順番に表示するアライメント</param>
		/// <returns>ドラマの進行を表すセリフ</returns>
		private IEnumerable<DramaLibretto> CreateDramaActorLibrettos(int imageId, DramaAlignment[] alignments)
		{
			// The actor is shown and talks first, then is hidden at each alignment in the same
			// order it was shown.
			foreach (var l in CreateShowActorLibrettos (imageId, alignments)) {
				yield return l;
			}
			foreach (var a in alignments) {
				yield return new DramaLibretto (string.Empty, null, new DramaAction[] {
					new DramaActionHideActor (null, a, null)
				}, null, null);
			}
		}

		private FacialType[] FacialTypes
		{
			// Enum.GetValues runs on every read, so each access builds a new array of all values
			// in declaration order.
			get { return Enum.GetValues (typeof (FacialType)).Cast<FacialType> ().ToArray (); }
		}

		private EmotionType[] EmotionTypes
		{
			get { return Enum.GetValues (typeof (EmotionType)).Cast<EmotionType> ().ToArray (); }
		}

		/// <summary>
		/// Shows the actor at each alignment, then makes it talk once per alignment for every
		/// FacialType value and then for every EmotionType value. With two alignments, F facial
		/// values and E emotion values, this yields 2 + 2F + 2E librettos.
		/// </summary>
		private IEnumerable<DramaLibretto> CreateShowActorLibrettos(int imageId, DramaAlignment[] alignments)
		{
			foreach (var a in alignments) {
				yield return new DramaLibretto (string.Empty, null, new DramaAction[] {
					new DramaActionShowActor (null, a, imageId, null, null, null, null)
				}, null, null);
			}

			// Each message carries the enum name as its text and the facial value, with the
			// emotion slot left null.
			var facialMessages = FacialTypes
				.Select (f => EnumerableEx.Singleton (new DramaMessage (null, null, null, f.ToString (), f, null)))
				.ToList ();
			foreach (var messages in facialMessages) {
				foreach (var a in alignments) {
					yield return new DramaLibretto (string.Empty, null, null,
						new DramaTalk (a, null, imageId.ToString (), messages.ToArray ()), null);
				}
			}

			// Mirrors the facial loop, setting the emotion value and leaving the facial slot null.
			var emotionMessages = EmotionTypes
				.Select (e => EnumerableEx.Singleton (new DramaMessage (null, null, null, e.ToString (), null, e)))
				.ToList ();
			foreach (var messages in emotionMessages) {
				foreach (var a in alignments) {
					yield return new DramaLibretto (string.Empty, null, null,
						new DramaTalk (a, null, imageId.ToString (), messages.ToArray ()), null);
				}
			}
		}

		/// <summary>
		/// 静止画テスト用ドラマを格納したマスタを取得します。
		/// </summary>
		/// <param name="isEffect">背景フラグ</param>
		/// <returns>静止画テスト用ドラマを格納したマスタ</returns>
		private IEnumerable<DramaMaster> CreateDramaImageTestDramas(bool isEffect)
		{
			// isEffect true keeps ids of 10000 or more, and false keeps ids below 10000.
			var imageIds = GroupModel.DramaAnimationImageIds
				.Where(x => isEffect ? x >= 10000 : x < 10000)
				.ToArray();
			foreach (var imageId in imageIds) {
				// Each image master holds exactly one drama, so the list view appends no drama
				// count to its label.
				yield return new DramaMaster(int.MinValue, imageId.ToString("00000"), 
					new Drama[] {CreateAnimationDrama(imageId)});
			}
		}

		/// <summary>
		/// アニメーションが再生されるドラマを作成します。
		/// </summary>
		/// <param name="imageId">アニメーションに使用するイメージ</param>
		/// <returns>アニメーションを再生するドラマ</returns>
		private Drama CreateAnimationDrama(int imageId)
		{
			return new Drama {
				Title = string.Empty,
				Triggers = new DramaTrigger[] { new DramaTriggerInstantly () },
				Librettos = CreateDramaAnimationLibrettos(imageId).ToArray ()
			};
		}

		/// <summary>
		/// アニメーションを再生するドラマの進行を表すセリフを生成します。
		/// </summary>
		/// <param name="imageId">イメージID</param>
		/// <returns>ドラマの進行を表すセリフ</returns>
		private IEnumerable<DramaLibretto> CreateDramaAnimationLibrettos(int imageId)
		{
			// Shows the animation at position (0, 150) with a centred talk named "ID" whose text
			// is the five-digit id.
			yield return new DramaLibretto (string.Empty, null, new DramaAction[]{
				new DramaActionShowAnimation (null, imageId, null, new Position (0, 150), null, null)
			}, new DramaTalk (DramaAlignment.Center, null, "ID", new[] {
				new DramaMessage (null, null, null, imageId.ToString ("00000"), null, null)
			}), null);
			// Then hides the same animation id.
			yield return new DramaLibretto(string.Empty, null, new DramaAction[]{
				new DramaActionHideAnimation(null, imageId)
			}, null, null);
		}
	}
}
