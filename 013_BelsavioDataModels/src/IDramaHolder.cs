/*
 * Any type that carries a Drama exposes it read-only here.
 */
namespace Belsavio.DataModels {
	public interface IDramaHolder {
		Drama Drama { get; }
	}
}
