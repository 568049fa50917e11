/*
 * Kinds of chat entry: player message, field boss help, system message and report.
 */
namespace Belsavio.DataModels {
	public enum ChatContentType {
		Message,
		FieldBossHelp,
		SystemMessage,
		Report
	}
}
