/*
 * Wraps one ClientLoginHistoryData record as the data context for PortableAccountHistoryContent.
 */
using Belsavio.DataModels;

namespace Belsavio
{
  public class PortableAccountHistoryContentModel
  {
    public PortableAccountHistoryContentModel(ClientLoginHistoryData data)
    {
      this.Data = data;
    }

    public ClientLoginHistoryData Data { get; private set; }
  }
}
