/*
 * Bindable wrapper for a slideshow dialog, carrying one slideshow action that is set at
 * construction and read-only afterwards.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;

namespace Belsavio.Common.Drama
{
    public class DramaSlideShowDialogModel : DisposeOnDetachingBindableBase
    {
        public DramaSlideShowDialogModel(DramaActionSlideshow slideshow)
        {
            Slideshow = slideshow;
        }

        public DramaActionSlideshow Slideshow { get; private set; }
    }
}
