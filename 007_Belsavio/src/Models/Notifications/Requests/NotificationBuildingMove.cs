/*
 * Declares a NotificationRequest subtype that adds no members of its own.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
	public class NotificationBuildingMove : NotificationRequest
	{

	}
}
