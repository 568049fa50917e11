namespace Belsavio.Controls
{
    /// <summary>
    /// A value handed to a dialog model before the dialog is shown (Set), or read back from it once closed (Value).
    /// The model may pass each value set on to the property its view reads.
    /// </summary>
    public class ModelValue<T>
    {
        readonly System.Action<T> _changed;

        public ModelValue(System.Action<T> changed = null)
        {
            _changed = changed;
        }

        public T Value { get; private set; }

        public void Set(T value)
        {
            Value = value;
            _changed?.Invoke(value);
        }
    }
}
