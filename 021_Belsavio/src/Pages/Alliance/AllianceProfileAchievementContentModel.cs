namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// One named achievement line on a team profile, with its value and position index.
    /// </summary>
    public class AllianceProfileAchievementContentModel
    {
        public string Name { get; private set; }
        public string Value { get; private set; }
        public int Index { get; private set; }

        public AllianceProfileAchievementContentModel(string name, string value, int index)
        {
            Name = name;
            Value = value;
            Index = index;
        }
    }
}
