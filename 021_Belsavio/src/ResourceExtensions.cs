/*
 * Declares the static ResourceExtensions class, which has no members.
 */
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio
{
	public static class ResourceExtensions
	{
	}
}
