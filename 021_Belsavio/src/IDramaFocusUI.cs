/// <summary>
/// A view that a drama's arrow can point at, found by its name.
/// </summary>
public interface IDramaFocusUI
{
    string Name { get; }
}
