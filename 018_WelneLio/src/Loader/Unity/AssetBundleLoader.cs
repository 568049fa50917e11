/*
 * Opens an asset bundle from a file that the inner loader stores and names by path. It makes up to
 * five attempts and deletes the stored resource after each failed one, returning null if all of
 * them fail.
 */
using System.Threading.Tasks;
using GeneratedCommon;
using WelneLio.Storage;
using UnityEngine;

namespace WelneLio.Loader.Unity
{
	public class AssetBundleLoader : DeletableFilterResourceLoader<string, AssetBundle>
	{
		private readonly ILocalStorage _localStorage;
		private const int RetryMax = 5;

		/// <summary>
		/// Empty when no local storage was given, so the path becomes "/" followed by the loaded
		/// value.
		/// </summary>
		private string BasePath => _localStorage?.BasePath ?? "";

		public AssetBundleLoader( IResourceLoader<string> loader, IResourceInfo info, ILocalStorage storage )
			: base( loader, info, storage )
		{
			_localStorage = storage;
		}

		public override async Task<AssetBundle> LoadAsync()
		{
			AssetBundle result = null;
			int retryCount = 0;
			while( result == null && retryCount < RetryMax )
			{
				result = await LoadAsyncInternal();
				if( result == null )
				{
					Deleter.Delete();
					retryCount++;
				}
			}

			return result;
		}

		private async Task<AssetBundle> LoadAsyncInternal()
		{
			string url = await Loader.LoadAsync();

			string path = BasePath + "/" + url;
			var request = AssetBundle.LoadFromFileAsync( path );
			await request;

			// Null when Unity could not open the file, which triggers another attempt in
			// LoadAsync.
			return request.assetBundle;
		}
	}
}
