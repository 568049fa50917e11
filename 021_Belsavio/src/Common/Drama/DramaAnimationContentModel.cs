/*
 * Describes a drama animation built from a show-animation action, passing a generated id and the
 * action's position, scale and the given duration to the base model. ChangeAnimation replaces the
 * trigger and notifies, which makes the bound view fire it on the animator.
 */
namespace Belsavio.Common.Drama
{
    using UniRx;
    using Belsavio.DataModels;


    public class DramaAnimationContentModel : DramaImageContentModelBase
    {
        public int AnimationId
        {
            get;
            private set;
        }

        public string Trigger
        {
            get;
            private set;
        }

        public DramaAnimationContentModel(DramaActionShowAnimation animation, float duration)
            : base(AsId(animation.AnimationId), animation.Position, animation.Scale, duration)
        {
            AnimationId = animation.AnimationId;
            Trigger = animation.Trigger;
        }

        public static string AsId(int animationId)
        {
            // For example, an animation id of 12 gives "Animation_12".
            return $"Animation_{animationId}";
        }

        public void ChangeAnimation(string trigger)
        {
            Trigger = trigger;
            // The notification is raised on every call, so even passing the same trigger again
            // fires it again in the view.
            OnPropertyChanged(nameof(Trigger));
        }
    }
}
