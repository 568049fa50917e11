using System;
using GeneratedCommon.Common;

namespace Belsavio.DataModels
{
	/// <summary>
	/// The delayed change notifications of one SyncRepository property; Dispose publishes them.
	/// </summary>
	public class SyncNotification : IDisposable
	{
		private readonly ActionDisposable[] _disposables;

		public string PropertyName { get; }

		public SyncNotification(string propertyName, ActionDisposable[] disposables)
		{
			PropertyName = propertyName;
			_disposables = disposables;
		}

		public void Dispose()
		{
			for (var i = 0; i < _disposables.Length; i++) _disposables[i].Dispose();
		}
	}
}
