/*
 * Wraps another provider so that string requests load a TextAsset and return its text, while every
 * other type is passed through.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;

namespace WelneLio.Resource.Unity
{
	public class StringResourceProvider : FilterResourceProvider
	{
		public StringResourceProvider( IResourceProvider provider )
			: base( provider )
		{
		}

		public override Task<T> LoadAsync<T>( string path )
		{
			// string の時は、TextAssetとして読み込んで値を返す
			if( typeof ( T ) == typeof ( string ) )
			{
				var task = Inner.LoadAsync<TextAsset>( path );
				// A null task from the inner provider is returned as null rather than wrapped.
				return task?.OnSuccess( x => ( T )( object )x.text );
			}
			else
			{
				return base.LoadAsync<T>( path );
			}
		}

		public override Task<IEnumerable<T>> LoadAllAsync<T>( string path )
		{
			// string の時は、TextAssetとして読み込んで値を返す
			if( typeof ( T ) == typeof ( string ) )
			{
				var task = Inner.LoadAllAsync<TextAsset>( path );
				// Each TextAsset is mapped to its text lazily, as the sequence is enumerated.
				return task?.OnSuccess( x => x.Select( y => ( T )( object )y.text ) );
			}
			else
			{
				return Inner.LoadAllAsync<T>( path );
			}
		}
	}
}
