/*
 * Energy item use mode: Manual 0, which is the default, or Automatic 1.
 */
namespace Belsavio.DataModels {
	public enum EnergyAcquisitionItemUseType {
		Manual,
		Automatic
	}
}
