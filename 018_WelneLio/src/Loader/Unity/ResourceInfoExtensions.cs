/*
 * Builds the loader chain for a resource description. A network loader with a 60-second timeout is
 * wrapped in storage when storage is given, then topped with a Unity filter chosen by content
 * type.
 */
using System;
using GeneratedCommon;
using WelneLio.Storage;

namespace WelneLio.Loader.Unity
{
	public static class ResourceInfoExtensions
	{
		public static IResourceLoader GetLoader( this IResourceInfo info, IStorage storage )
		{
			switch( info.ContentType )
			{
				case "application/vnd.unity":
					// Asset bundles are opened from disk, so they take a path loader; storage that
					// is not ILocalStorage is passed on as null.
					return new AssetBundleLoader( info.GetPathLoader( storage ), info, storage as ILocalStorage );

				case "image/png":
				case "image/jpeg":
				case "image/gif":
					return new Texture2DLoader( info.GetBytesLoader( storage ), info, storage );

				case "application/octet-stream":
					return info.GetBytesLoader( storage );

				default:
					// Unknown content types get no loader, so callers must handle null.
					return null;
			}
		}

		public static IResourceLoader<byte[]> GetBytesLoader( this IResourceInfo info, IStorage storage )
		{
			var netLoader = new WWWLoader( info )
			{
				Timeout = TimeSpan.FromSeconds( 60 ),
			};

			IResourceLoader<byte[]> loader;
			if( storage != null )
			{
				loader = new StoragedResourceLoader<byte[]>( netLoader, storage, new ThroughBinarySerializer() );
			}
			else
			{
				loader = netLoader;
			}

			return loader;
		}

		private static IResourceLoader<string> GetPathLoader( this IResourceInfo info, IStorage storage )
		{
			// Unlike GetBytesLoader, a path can only come from storage, so null storage is
			// rejected.
			if( storage == null ) throw new ArgumentNullException( nameof( storage ) );

			var netLoader = new WWWLoader( info )
			{
				Timeout = TimeSpan.FromSeconds( 60 ),
			};

			return new StoragedPathResourceLoader<byte[]>( netLoader, storage, new ThroughBinarySerializer() );
		}
	}
}
