using UnityEngine.UI;

namespace Belsavio.Pages
{
	/// <summary>
	/// How many digits a quantity field takes.
	/// </summary>
	public static class DigitsConstraint
	{
		public const int Placement8Digits = 8;
	}

	public static class InputFieldExtensions
	{
		/// <summary>
		/// Makes the field take whole numbers of at most the given count of digits.
		/// </summary>
		public static void InitializeIngeterNumber(this InputField field, int digits)
		{
			field.contentType = InputField.ContentType.IntegerNumber;
			field.characterLimit = digits;
		}
	}
}
