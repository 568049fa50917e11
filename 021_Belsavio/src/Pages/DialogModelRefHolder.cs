namespace Belsavio.Pages
{
    /// <summary>
    /// A dialog model given out by DialogModelFactory.ToRefHolder; the Open...DialogIterator
    /// extensions of its dialog show the model it holds.
    /// </summary>
    public class DialogModelRefHolder<T>
    {
        public DialogModelRefHolder(T model)
        {
            Model = model;
        }

        public T Model { get; private set; }
    }
}
