/*
 * Tutorial modes: SinglePlayer is 0, the default, and MultiPlayer is 1.
 */
namespace Belsavio.DataModels
{
    public enum TutorialType
    {
        SinglePlayer = 0,
        MultiPlayer = 1,
    }
}
