/*
 * An empty CommonView subclass that the list page returns as its view.
 */
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Operation
{
    public class OperationListView : CommonView
    {
    }
}
