/*
 * Wraps one UnexpectedExceptionLog as a record whose only field, "log" at index 0, is registered
 * with TypeRepository and is read or written by that index through IRecordAccessor.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class LogUnexpectedExceptionRequest : IRecordAccessor
	{
		public UnexpectedExceptionLog Log { get; set; }

		public LogUnexpectedExceptionRequest()
		{
		}

		/// <summary>
		/// A null log leaves Log null. Otherwise Log holds the result of DeepClone, not the passed
		/// reference.
		/// </summary>
		public LogUnexpectedExceptionRequest(UnexpectedExceptionLog log)
		{
			if (log != null) this.Log = log.DeepClone();
		}

		/// <summary>
		/// Throws NullReferenceException when x is null, because x.Log is read before any check.
		/// </summary>
		public LogUnexpectedExceptionRequest(LogUnexpectedExceptionRequest x) : this(x.Log) { }

		static LogUnexpectedExceptionRequest()
		{
			TypeRepository.Register(typeof(LogUnexpectedExceptionRequest), new ComplexTypeInfo(typeof(LogUnexpectedExceptionRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(UnexpectedExceptionLog), "log", 0),
			}, 325684887, () => new LogUnexpectedExceptionRequest(), null));
		}

		private static LogUnexpectedExceptionRequest New()
		{
			return new LogUnexpectedExceptionRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Log;
				default: return null;
			}
		}

		/// <summary>
		/// Any index other than 0 is ignored. A value that is neither null nor an
		/// UnexpectedExceptionLog makes the cast throw InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Log = (UnexpectedExceptionLog)value; break;
			}
		}
	}
}
