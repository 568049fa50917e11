/*
 * Project versions of library widgets. CommonDialog formats its button and title text, takes its
 * Close, No and Yes labels from I2 localization terms so they follow the active language, and
 * gives each button a sound and a name when it starts. Every other type is an empty subclass that
 * places a library or UniRx control under the Belsavio namespace.
 */
namespace Belsavio {

	public class CommonDialog : TaskNavigation.Navigatables.Dialogs.CommonDialog
	{
		/// <summary>
		/// Button and title text go through the same InsertAutoSpacing call with 10, so changing
		/// one alone makes them differ.
		/// </summary>
		protected override string FormatButtonText(string text)
		{
			return text.InsertAutoSpacing(10);
		}

		protected override string FormatTitleText(string text)
		{
			return text.InsertAutoSpacing(10);
		}

		protected override string CloseButtonText
		{
			get { return I2.Loc.ScriptLocalization.TermDefinition_Common.Close; }
		}

		protected override string NegativeButtonText
		{
			get { return I2.Loc.ScriptLocalization.TermDefinition.No; }
		}

		protected override string PositiveButtonText
		{
			get { return I2.Loc.ScriptLocalization.TermDefinition.Yes; }
		}

		/// <summary>
		/// The base runs first so the buttons exist; each direct cast throws InvalidCastException
		/// if that button is not a CommonButton.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			var closeButton = (CommonButton)CloseButton;
			// Close and No share the cancel sound; only the positive button gets the OK sound.
			closeButton.Sound = SoundEffectNames.Cancel;
			closeButton.Name = "CloseButton";

			var negativeButton = (CommonButton)NegativeButton;
			negativeButton.Sound = SoundEffectNames.Cancel;
			negativeButton.Name = "NegativeButton";

			var positiveButton = (CommonButton)PositiveButton;
			positiveButton.Sound = SoundEffectNames.Ok;
			positiveButton.Name = "PositiveButton";
		}
	}
}

namespace Belsavio {
	public class CommonTangibleView : WelneLio.UI.Controls.CommonTangibleView
	{
	}
}

namespace Belsavio {
	public class ContentControl : WelneLio.UI.Controls.ContentControl
	{
	}
}

namespace Belsavio {
	public class DragBehaviour : WelneLio.UI.Controls.DragBehaviour
	{
	}
}

namespace Belsavio {
	public class ItemsControl : WelneLio.UI.Controls.ItemsControl
	{
	}
}

namespace Belsavio {
	public class ListView : WelneLio.UI.Controls.ListView
	{
	}
}

namespace Belsavio {
	public class ObservableEventTrigger : UniRx.Triggers.ObservableEventTrigger
	{
	}
}

namespace Belsavio {
	public class ObservableStateMachineTrigger : UniRx.Triggers.ObservableStateMachineTrigger
	{
	}
}

namespace Belsavio {
	public class OcInputField : UnityEngine.UI.OcInputField
	{
	}
}

namespace Belsavio {
	public class SingleTouchInputModule : WelneLio.Input.SingleTouchInputModule
	{
	}
}

namespace Belsavio {
	public class SortedSelector : WelneLio.UI.Controls.SortedSelector
	{
	}
}

namespace Belsavio {
	public class UniformGridLayoutGroup : WelneLio.UI.Controls.UniformGridLayoutGroup
	{
	}
}

namespace Belsavio {
	public class VirtualizingGridListView : WelneLio.UI.Controls.VirtualizingGridListView
	{
	}
}
