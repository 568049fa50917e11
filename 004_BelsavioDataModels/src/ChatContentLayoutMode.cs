/*
 * Three layout modes, numbered 0 to 2 in the order listed.
 */
namespace Belsavio.DataModels
{
    public enum ChatContentLayoutMode
    {
        Self,
        Report,
        Other,
    }
}
