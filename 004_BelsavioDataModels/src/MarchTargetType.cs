/*
 * A flag set of march targets, where Any is 3, the union of CrystalCastle (1) and PlayerEmpire
 * (2).
 */
using System;
namespace Belsavio.DataModels
{
    [Flags()]
    public enum MarchTargetType
    {
        None = 0,
        CrystalCastle = 1,     // 水晶の城
        PlayerEmpire = 2,     // プレイヤーの都市
        Any = 3,
    }
}
