/*
 * Carries the repository that the information dialog hands to each row's model; it is set once, in
 * the constructor.
 */
#nullable enable

using Belsavio.DataModels;

namespace Belsavio.Common.Header
{
    public class HeaderInformationDialogModel
    {
        public HeaderInformationDialogModel(ICurrentRepository currentRepository)
        {
            CurrentRepository = currentRepository;
        }

        public ICurrentRepository CurrentRepository { get; private set; }
    }
}
