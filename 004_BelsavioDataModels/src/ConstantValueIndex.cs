/*
 * Index codes 0 to 2, written partly in hex.
 */
namespace Belsavio.DataModels
{
    public enum ConstantValueIndex
    {
        EnergyMax                   = 0x00,
        LifeMax                     = 0x01,
        RallyPreparationDurationSpeed = 2,
    }
}
