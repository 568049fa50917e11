/*
 * Chooses whether chat updates arrive by periodic polling or in real time.
 */
namespace Belsavio.DataModels {
	public enum ChatSynchronizationMode {
		Polling,
		Realtime
	}
}
