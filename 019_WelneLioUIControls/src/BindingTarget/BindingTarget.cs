namespace WelneLio.UI.Controls.BindingTarget
{
    /// <summary>
    /// Something a data context is bound to.
    /// </summary>
    public interface IBindingTarget
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// An event of a bound source: who raised it and its arguments.
    /// </summary>
    public class EventPattern<TEventArgs> : System.Reactive.EventPattern<TEventArgs>
    {
        public EventPattern(object sender, TEventArgs e) : base(sender, e) { }
    }
}
