/*
 * Maps an assignment type to an image id one above its numeric value.
 */
namespace Belsavio.DataModels
{
	public static class AllianceAssignmentTypeExtensions
	{
		public static int ToAllianceAssignmentImageId(this AllianceAssignmentType type) => (int) type + 1;
	}
}
