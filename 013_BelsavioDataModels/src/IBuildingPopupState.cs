/*
 * Popup state read from a SyncRepository, either once or as an observable stream of changes.
 */
namespace Belsavio.DataModels {
	using System;

	public interface IBuildingPopupState {
		BuildingPopupState GetPopupState(SyncRepository inventories);
		IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories);
	}
}
