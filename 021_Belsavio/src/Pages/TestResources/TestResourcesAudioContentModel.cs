/*
 * Holds one entry for the audio test list: its category, its resource and a display name, which is
 * "[STOP]" when the resource is null.
 */
using GeneratedCommon;
using WelneLio.Audio;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.TestResources
{
	// オーディオテスト再生項目モデル.
	public class TestResourcesAudioContentModel
	{
		public TestResourcesAudioContentModel (IResourceInfo info, AudioCategory audioCategory)
		{
			ResourceInfo = info;
			AudioCategory = audioCategory;
			// Without a resource there is no name to look up, so the fixed label is used instead.
			Name = info == null ? "[STOP]" : info.GetAudioName (audioCategory);
		}

		#region Properties.
		public string Name { get; private set; }
		public AudioCategory AudioCategory { get; private set; }
		public IResourceInfo ResourceInfo { get; private set; }
		#endregion
	}
} // Belsavio.Pages.TestResources
