/*
 * Bit flags: HeroAbility is 1, CoreAbility is 2, and Any is 3, which sets both bits.
 */
namespace Belsavio.Pages.ChargeCoinShop {
    public enum HeroAbilityType {
        HeroAbility = 1 << 0,
        CoreAbility = 1 << 1,
        Any = HeroAbility | CoreAbility,
    }
}
