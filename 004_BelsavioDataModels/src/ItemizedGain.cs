/*
 * Splits one gain into hero, building, research and boost parts. It offers a display string for
 * each part and for a combined total.
 */
namespace Belsavio.DataModels
{
    public class ItemizedGain
    {
        AbilityDisplayMaster _boostDisplayMaster;
        public int Hero { get; }
        public int Building { get; }
        public int Research { get; }
        public int Boost { get; }

        public int Total
        {
            get
            {
                // The three base parts are summed before they are turned into a ratio, and boost
                // is applied as a separate ratio multiplied on top, so boost compounds with the
                // base rather than adding to it.
                var gain = AbilityRepositoryExtensions.GainToRatio(Hero + Building + Research);
                var boost = AbilityRepositoryExtensions.GainToRatio(Boost);

                return AbilityRepositoryExtensions.RatioToGain(gain * boost);
            }
        }

        public AbilityDisplayMaster DisplayMaster { get; }

        public ItemizedGain(int hero, int building, int research, int boost, AbilityDisplayMaster gainMaster, AbilityDisplayMaster boostMaster)
        {
            Hero = hero;
            Building = building;
            Research = research;
            Boost = boost;
            DisplayMaster = gainMaster;
            _boostDisplayMaster = boostMaster;
        }

        public string FormattedHero => DisplayMaster.Format(Hero);
        public string FormattedBuilding => DisplayMaster.Format(Building);
        public string FormattedResearch => DisplayMaster.Format(Research);
        /// <summary>
        /// Boost has its own display master, which may be null, and then the boost shows as a dash.
        /// </summary>
        public string FormattedBoost => _boostDisplayMaster != null ? _boostDisplayMaster.Format(Boost) : "-";
        public string FormattedTotal => DisplayMaster.Format(Total);
    }
}
