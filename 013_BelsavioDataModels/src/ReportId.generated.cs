/*
 * Two-part key for a report, made of a box type and an integer id. It is registered for indexed
 * serialization with both fields on the numeric path, and it reaches IIdentifiable through an
 * Identity built from the integer id.
 */
#pragma warning disable 1591
#region

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

#endregion

namespace Belsavio.DataModels {

public class ReportId: GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IIdentifiable {
	public ReportboxType Type { get; set; }
	public int Id { get; set; }
	public ReportId() {
	}
	public ReportId(ReportboxType type, int id) {
		Type = type;
		Id = id;
	}
	
	static ReportId() {
		TypeRepository.Register(typeof(ReportId), new ComplexTypeInfo(typeof(ReportId), new [] {
			new RecordFieldInfo(typeof(ReportboxType), "type", 0, true),
			new RecordFieldInfo(typeof(int), "id", 1, true),
		}, -2092329765, () => new ReportId()));
	}
	
	object IRecordAccessor.Get(int index) {
		switch (index) {
		case 0:return Type;
		case 1:return Id;
		}
		return null;
	}
	
	/// <summary>
	/// The enum is cast to int on the way out, so a member whose underlying value is 2 yields 2.
	/// </summary>
	Number IRecordNumberAccessor.GetNumber(int index) {
		switch (index) {
		case 0:return (int)Type;
		case 1:return Id;
		}
		return default(Number);
	}
	void IRecordAccessor.Set(int index, object value) {
		switch (index) {
		case 0: Type = (ReportboxType)value; break;
		case 1: Id = (int)value; break;
		}
	}
	/// <summary>
	/// The value is converted to int before the enum cast, and the enum cast stores values outside
	/// the declared members without any check.
	/// </summary>
	void IRecordNumberAccessor.SetNumber(int index, Number value) {
		switch (index) {
		case 0: Type = (ReportboxType)(int)value; break;
		case 1: Id = (int)value; break;
		}
	}
	/// <summary>
	/// Built from Id alone, so Type plays no part in the Identity; callers going through the
	/// interface get an Identity, while direct callers get the int.
	/// </summary>
	Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
}
}

#pragma warning restore 1591
