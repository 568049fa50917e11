/*
 * Marker base for category content models, adding nothing to DisposeOnDetachingBindableBase.
 */
using WelneLio.Collections;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Boost
{
    public class BoostCategoryContentModelBase : DisposeOnDetachingBindableBase { }
}
