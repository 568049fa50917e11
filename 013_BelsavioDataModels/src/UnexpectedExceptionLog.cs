/*
 * Collects crash reports for one user and client build into a serializable record. TryAddException
 * appends an item unless its message was seen before, keeping a private set of message hash codes
 * for that check. CreateLogItem builds an item from an exception together with the time zone, page
 * stack and language in effect. Only UserId takes part in the numeric accessors; the other fields
 * go through the object accessors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class UnexpectedExceptionLog : IRecordAccessor, IRecordNumberAccessor
	{
		public bool TryAddException(UnexpectedExceptionLogItem item)
		{
			// Items without a message are refused, because the message is the key used to detect
			// duplicates.
			if (item == null || item.Message == null)
				return false;

			// Duplicates are judged by hash code alone, so a later item whose message has the same
			// hash is refused even if its date or page stack differ.
			int code = item.Message.GetHashCode();
			if (_exceptionHashSet.Contains(code))
				return false;
			_exceptionHashSet.Add(code);
			// Items grows by one element per accepted item, and the first accepted item creates a
			// one-element array.
			if (Items == null)
				Items = new [] {item};
			else
				Items = Items.ArrayConcat(item);

			return true;
		}
		
		public static UnexpectedExceptionLogItem CreateLogItem(Exception ex,
			DateTimeOffset date,
			string timeZoneName,
			double timeZoneOffset,
			IEnumerable<string> pageStack,
			string languageCode)
		{
			// The page stack is copied to an array at call time, so later changes to the source
			// sequence do not reach the item.
			return new UnexpectedExceptionLogItem(
				date,
				timeZoneName,
				timeZoneOffset,
				pageStack.ToArray(),
				languageCode,
				ex.GetType().ToString(),
				ex.GetMessageWithInternalExceptions());
		}

		public void Clear()
		{
			Items = null;
		}

		public int UserId {
			get;
			set;
		}

		public string DeviceName {
			get;
			set;
		}

		public string ClientVersion {
			get;
			set;
		}

		public string BuildNumber {
			get;
			set;
		}

		public UnexpectedExceptionLogItem[] Items {
			get;
			set;
		}

		HashSet<int> _exceptionHashSet = new HashSet<int> ();

		public UnexpectedExceptionLog()
		{
		}

		public UnexpectedExceptionLog(int userId, string deviceName, string clientVersion, string buildNumber, UnexpectedExceptionLogItem[] items)
		{
			UserId = userId;
			DeviceName = deviceName;
			ClientVersion = clientVersion;
			BuildNumber = buildNumber;
			Items = items;
		}

		static UnexpectedExceptionLog ()
		{
			TypeRepository.Register (typeof (UnexpectedExceptionLog), new ComplexTypeInfo (typeof (UnexpectedExceptionLog), new RecordFieldInfo [] {
				new RecordFieldInfo (typeof(int), "user_id", 0, true),
				new RecordFieldInfo (typeof(string), "device_name", 1, false),
				new RecordFieldInfo (typeof(string), "client_version", 2, false),
				new RecordFieldInfo (typeof(string), "build_number", 3, false),
				new RecordFieldInfo (typeof(UnexpectedExceptionLogItem[]), "items", 4, false)
			}, 1313862131, () => new UnexpectedExceptionLog (), null));
		}

		object IRecordAccessor.Get (int index)
		{
			switch (index) {
			case 0:
				return UserId;
			case 1:
				return DeviceName;
			case 2:
				return ClientVersion;
			case 3:
				return BuildNumber;
			case 4:
				return Items;
			}
			return null;
		}

		/// <summary>
		/// Index 0 is the only field flagged numeric in the registered layout, so every other index
		/// yields the default Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber (int index)
		{
			switch (index) {
			case 0:
			return (Number) UserId;
			}
			return default(Number);
		}

		void IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
			case 0:
				UserId = (int) value;
				break;
			case 1:
				DeviceName = (string) value;
				break;
			case 2:
				ClientVersion = (string) value;
				break;
			case 3:
				BuildNumber = (string) value;
				break;
			case 4:
				Items = (UnexpectedExceptionLogItem[]) value;
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber (int index, Number value)
		{
			switch (index) {
			case 0:
				 UserId = (int) value;
				break;
			}
		}
		

	}
}
