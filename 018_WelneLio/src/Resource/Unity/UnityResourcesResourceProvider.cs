/*
 * Loads assets from Unity's Resources folder, optionally under RootPath, and signals "not found"
 * by returning a null task rather than a task with a null result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;

namespace WelneLio.Resource.Unity
{
	public class UnityResourcesResourceProvider : IResourceProvider
	{
		public string RootPath { get; set; }

		private string GetFullPath( string path )
		{
			// RootPath "ui" and path "icon" are joined with the platform's separator; a null
			// RootPath uses the path unchanged.
			return RootPath != null ? Path.Combine( RootPath, path ) : path;
		}

		private Task<object> LoadAsyncInternal( string path, Type type )
		{
			string fullPath = GetFullPath( path );

			var request = Resources.LoadAsync( fullPath, type );
			// Only a request that finished at once with no asset is treated as missing; a request
			// still pending is returned as a task.
			if( request.isDone && request.asset == null )
			{
				return null;
			}
			else
			{
				return request
					.ToTask()
					.OnSuccess( r => ( object )r.asset );
			}
		}

		public Task<T> LoadAsync<T>( string path )
		{
			var task = LoadAsyncInternal( path, typeof ( T ) );
			return task?.OnSuccess( r => ( T )r );
		}

		private Task<IEnumerable<object>> LoadAllAsyncInternal( string path, Type assetType )
		{
			string fullPath = GetFullPath( path );

			// LoadAll runs synchronously; its result is wrapped in a completed task, and an empty
			// result becomes null.
			var assets = Resources.LoadAll( fullPath, assetType );
			return ( assets.Length == 0 )? null : Task.FromResult<IEnumerable<object>>( assets );
		}

		public Task<IEnumerable<T>> LoadAllAsync<T>( string path )
		{
			var task = LoadAllAsyncInternal( path, typeof ( T ) );
			return task?.OnSuccess( r => r.Cast<T>() );
		}

		public void Dispose()
		{
		}
	}
}
