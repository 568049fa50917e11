/*
 * Maps each of the five resource types to a fixed slot from 0 to 4, for example Food to 3; any
 * other value throws InvalidOperationException.
 */
using System;

namespace Belsavio.DataModels
{
	public static class ResourceTypeExtensions
	{
		public static int ToIndex(this ResourceType type)
		{
			switch (type)
			{
				case ResourceType.Wood: return 0;
				case ResourceType.Stone: return 1;
				case ResourceType.Ore: return 2;
				case ResourceType.Food: return 3;
				case ResourceType.Coin: return 4;
				default:
					throw new InvalidOperationException();
			}
		}
	}
}
