/*
 * Two valiant point indices: Exp at 0, FriendshipPoint at 1.
 */
using Belsavio.Models;

namespace Belsavio.DataModels
{
	public	enum	ValiantPointIndex
	{
		Exp                    = 0,
		FriendshipPoint        = 1,
	}
}
