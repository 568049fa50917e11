using System;
using System.Collections.Generic;
using Belsavio.Models;

namespace Belsavio.Pages.Main {
	/// <summary>
	/// A chat group and its page dot: the dot shows the group unread while its unread count is
	/// above zero.
	/// </summary>
	public class ChatGroupIndicatorPair : IDisposable {
		readonly IDisposable _unreadSubscription;

		public ChatModelGroup Group { get; }

		public PageIndicatorModel PageIndicatorModel { get; }

		public ChatGroupIndicatorPair(ChatModelGroup group, PageIndicatorModel pageIndicatorModel) {
			Group = group;
			PageIndicatorModel = pageIndicatorModel;
			_unreadSubscription = group.UnreadCount.Changed.Subscribe(x => PageIndicatorModel.IsUnread = x.Item > 0);
		}

		public void Dispose() => _unreadSubscription.Dispose();
	}

	public static class ChatGroupIndicatorPairExtensions {
		/// <summary>
		/// Only the dot at the index is selected.
		/// </summary>
		public static void SetSelectedIndex(this IEnumerable<ChatGroupIndicatorPair> pairs, int index) {
			var i = 0;
			foreach (var pair in pairs) {
				pair.PageIndicatorModel.IsSelected = i++ == index;
			}
		}
	}
}
