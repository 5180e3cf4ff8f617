using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.Behaviors
{
    /// <summary>
    /// FadeIn true shows the view and scales it up to full size; false scales it down to nothing
    /// and hides it.
    /// </summary>
    public class DiceAnimationBehavior : Behavior<View>
    {
        public static readonly BindableProperty FadeInProperty = BindableProperty.Create(
            nameof(FadeIn), typeof(bool), typeof(DiceAnimationBehavior), false, propertyChanged: AnimateFade);

        private View _view;

        public bool FadeIn
        {
            get { return (bool)GetValue(FadeInProperty); }
            set { SetValue(FadeInProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            // A behavior does not inherit its view's binding context, so it follows the view's.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += FollowViewBindingContext;
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.BindingContextChanged -= FollowViewBindingContext;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        private void FollowViewBindingContext(object sender, System.EventArgs e)
        {
            BindingContext = _view.BindingContext;
        }

        private static async void AnimateFade(BindableObject bindable, object oldValue, object newValue)
        {
            var view = ((DiceAnimationBehavior)bindable)._view;
            if (view == null)
                return;

            if ((bool)newValue)
            {
                view.IsVisible = true;
                await view.ScaleTo(1);
            }
            else
            {
                await view.ScaleTo(0);
                view.IsVisible = false;
            }
        }
    }
}
