/*
 * A ListView subclass that adds no fields or behaviour of its own; its only constructor is empty.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavio;




namespace Belsavio.Pages.Alliance
{
public class AllianceJobSupportGridLayout : ListView
{
	#region __Field__

	#endregion

	#region __Constructor/Destructor__

	public AllianceJobSupportGridLayout()
	{

	}

	#endregion
}

} // namespace
