namespace Belsavio.Pages
{
    /// <summary>
    /// The dialogs of one area of the scene, by name. A dialog is its model: the dialog group finds the view that shows
    /// it by the model's type, so a resource here is a new model.
    /// </summary>
    public class DialogResourceHolder
    {
        public T GetResourceComponent<T>(string name) where T : new()
        {
            return new T();
        }
    }
}
