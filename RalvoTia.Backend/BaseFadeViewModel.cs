/*
 * Abstract base for fade editors: it keeps the fade setting being edited and whether it is the
 * fade-in or the fade-out, while each subclass supplies its own FadeVM and may set NameMessage.
 */
namespace RalvoTia.Backend
{
    public abstract class BaseFadeViewModel : BaseViewModel
    {
        public string NameMessage { get; protected set; }
        public bool IsFadeIn { get; }
        protected FadeSetting fadeSetting { get; }
        public abstract FadeViewModel FadeVM { get; }

        protected BaseFadeViewModel(FadeSetting fade, bool isFadeIn) : base()
        {
            fadeSetting = fade;
            IsFadeIn = isFadeIn;
        }
    }
}
