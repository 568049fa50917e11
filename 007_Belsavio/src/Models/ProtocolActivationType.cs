/*
 * Kinds of protocol activation: default, collaboration or field boss.
 */
namespace Belsavio.Models
{
    public enum ProtocolActivationType
    {
        Default,
        Collaboration,
        FieldBoss,
    }
}
