/*
 * A message contract exposing a read-only integer Address.
 */
namespace TaskLibrary.Channels
{
    public interface IDistributiveMessage
    {
        int Address { get; }
    }
}
