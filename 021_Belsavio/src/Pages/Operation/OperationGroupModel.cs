/*
 * An empty model that the operation pages and navigator pass around.
 */
using GeneratedCommon.Data;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Operation
{
    public class OperationGroupModel
    {
        public OperationGroupModel()
        {
            
        }
    }

}
