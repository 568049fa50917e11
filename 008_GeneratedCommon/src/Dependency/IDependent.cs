namespace GeneratedCommon
{
    /// <summary>
    /// A record that looks things up in a repository handed to it after it is read.
    /// </summary>
    public interface IDependent<TRepository>
    {
        void SetRepository(TRepository repository);
    }
}
