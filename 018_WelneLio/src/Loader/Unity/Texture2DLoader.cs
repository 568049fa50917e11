/*
 * Turns loaded bytes into a texture, retrying up to five times and deleting the stored resource
 * after each failed decode; it returns null once all attempts fail.
 */
using System.Threading.Tasks;
using GeneratedCommon;
using WelneLio.Storage;
using UnityEngine;

namespace WelneLio.Loader.Unity
{
	public class Texture2DLoader : DeletableFilterResourceLoader<byte[], Texture2D>
	{
		private const int RetryMax = 5;

		public Texture2DLoader( IResourceLoader<byte[]> loader, IResourceInfo info, IStorage storage )
			: base( loader, info, storage )
		{
		}

		public override async Task<Texture2D> LoadAsync()
		{
			Texture2D result = null;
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

		private async Task<Texture2D> LoadAsyncInternal()
		{
			byte[] buf = await Loader.LoadAsync();

			var result = new Texture2D( 0, 0, TextureFormat.ARGB32, false );
			if( !result.LoadImage( buf ) )
			{
				return null;
			}

			// Images no larger than 8 pixels on both sides count as failures: 8x8 is rejected, but
			// 8x16 is kept.
			if( result.width <= 8 && result.height <= 8 )
			{
				return null;
			}

			return result;
		}
	}
}
