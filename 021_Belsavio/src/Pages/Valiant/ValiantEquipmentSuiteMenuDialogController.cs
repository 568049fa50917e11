namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The menu of an equipment set: where its dialog is.
    /// </summary>
    public class ValiantEquipmentSuiteMenuDialogController
    {
        public string Url { get { return "ValiantEquipmentSuiteMenuDialog"; } }
    }

    /// <summary>
    /// The renaming of an equipment set: where its dialog is.
    /// </summary>
    public class ValiantEquipmentSuiteNameChangeDialogController
    {
        public const string UrlAssetName = "ValiantEquipmentSuiteNameChangeDialog";
    }

    /// <summary>
    /// The model of the dialog that renames an equipment set.
    /// </summary>
    public class ValiantEquipmentSuiteNameChangeDialogModel
    {
        public ValiantEquipmentSuiteNameChangeDialogModel(Belsavio.DataModels.EquipmentSuite suite)
        {
            Suite = suite;
        }

        public Belsavio.DataModels.EquipmentSuite Suite { get; private set; }
    }
}
