/*
 * Defines the DocumentItem record family: an abstract base plus item types that each report a
 * fixed DocumentItemType from Discriminator. DocumentItem.New turns a discriminator into a fresh
 * instance with default fields. Each class's static constructor registers its field layout with
 * TypeRepository: the base lists its child types, and each child gives its own fields, a factory
 * and its base type index. Fields are then read and written by index through the explicit
 * IRecordAccessor and IRecordNumberAccessor members; int fields are handled by both, while strings
 * and arrays are handled only by the object-based pair. Item types that look up master data get a
 * MasterRepository through IDependent.SetRepository, which stores it in one protected field shared
 * by the whole hierarchy.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
  /// <summary>
  /// Abstract root of the item hierarchy. It has no record fields of its own, so its accessor
  /// members are empty switches. A subclass that lists IRecordAccessor or IRecordNumberAccessor
  /// again in its base list re-implements the interface, and C# then maps calls on that subclass to
  /// the subclass's explicit members instead of these.
  /// </summary>
  public abstract class DocumentItem : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {

    /// <summary>
    /// Null until SetRepository runs. Subclasses that re-implement IDependent write to this same
    /// field, so the MasterRepository getter below sees the value whichever implementation received
    /// it.
    /// </summary>
    protected MasterRepository _masters;

    /// <summary>
    /// The base returns the enum's default (zero) value. Every concrete class here overrides it
    /// with its own constant, and that constant matches the case in New that constructs it.
    /// </summary>
    public virtual DocumentItemType Discriminator {
      get { return default(DocumentItemType); }
    }

    #region Static methods

    /// <summary>
    /// Maps a discriminator to a new instance built by its parameterless constructor, so every
    /// field keeps its default; for example, New(DocumentItemType.Header) gives a
    /// DocumentItemHeader with Size 0 and Text null. Callers fill the fields afterwards, for
    /// example through IRecordAccessor.Set. This method never returns null.
    /// </summary>
    public static DocumentItem New(DocumentItemType disc) {
      switch (disc) {
        case DocumentItemType.Text: return new DocumentItemText();
        case DocumentItemType.Banner: return new DocumentItemBanner();
        case DocumentItemType.PageButton: return new DocumentItemPageButton();
        case DocumentItemType.Header: return new DocumentItemHeader();
        case DocumentItemType.HelpButton: return new DocumentItemHelpButton();
        case DocumentItemType.OpenUrlButton: return new DocumentItemOpenUrlButton();
        case DocumentItemType.OpenCollaborationUrlButton: return new DocumentItemOpenCollaborationUrlButton();
        case DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton: return new DocumentItemOpenUrlAndIncrementCollaborationCounterButton();
        case DocumentItemType.CollaborationCounter: return new DocumentItemCollaborationCounter();
        case DocumentItemType.OpenInvitationUrlButton: return new DocumentItemOpenInvitationUrlButton();
        case DocumentItemType.ShowValiantSkuGroups: return new DocumentItemShowValiantSkuGroups();
        case DocumentItemType.ShowRecommendSkuGroupDialog: return new DocumentItemShowRecommendSkuGroupDialog();
        case DocumentItemType.ShowRankingEventDetailButton: return new DocumentItemShowRankingEventDetailButton();
        case DocumentItemType.CollaborationCodeInput: return new DocumentItemCollaborationCodeInput();
      }
      // Any discriminator not matched above, including the enum's default value, falls back to a
      // text item instead of throwing.
      return new DocumentItemText();
    }

    #endregion
    #region Reflection

    /// <summary>
    /// Runs once, before the first use of DocumentItem, and registers the base type's metadata with
    /// TypeRepository under typeof(DocumentItem).
    /// </summary>
    static DocumentItem() {
      var pbase = typeof(DocumentItem);
      // The order matters: each child shown here registers a baseTypeIndex one higher than its
      // position in this array. For example, DocumentItemBanner is at position 1 and registers 2,
      // and DocumentItemCollaborationCodeInput is at position 13 and registers 14. Inserting or
      // reordering entries shifts that correspondence.
      var children = new[]{
        typeof(DocumentItemText),
        typeof(DocumentItemBanner),
        typeof(DocumentItemPageButton),
        typeof(DocumentItemHeader),
        typeof(DocumentItemHelpButton),
        typeof(DocumentItemOpenUrlButton),
        typeof(DocumentItemOpenCollaborationUrlButton),
        typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButton),
        typeof(DocumentItemCollaborationCounter),
        typeof(DocumentItemOpenInvitationUrlButton),
        typeof(DocumentItemShowValiantSkuGroups),
        typeof(DocumentItemShowRecommendSkuGroupDialog),
        typeof(DocumentItemShowRankingEventDetailButton),
        typeof(DocumentItemCollaborationCodeInput),
      };
      // The field array is empty because the base declares no record fields; all data lives in the
      // child types listed above.
      TypeRepository.Register(pbase, new MergedBaseTypeInfo(
        typeof(DocumentItem),
        new RecordFieldInfo[]{
        },
        -627231648,
        children,
        null
      ));
    }

    /// <summary>
    /// With no fields, every index yields null; a subclass that re-implements the interface answers
    /// with its own switch instead.
    /// </summary>
    object IRecordAccessor.Get(int index) {
      switch (index) {
      }
      return null;
    }
    /// <summary>
    /// Every index yields the default Number, because the base has no numeric fields.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
      }
      return default(Serialization.Number);
    }

    /// <summary>
    /// Writes to any index are silently ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
      }
    }

    #endregion
    #region IDependent<MasterRepository> members

    /// <summary>
    /// Returns whatever SetRepository stored last, or null if SetRepository was never called on
    /// this instance.
    /// </summary>
    protected MasterRepository MasterRepository {
      get { return _masters; }
    }

    /// <summary>
    /// A second call replaces the stored repository; nothing here clears or checks the old one.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      _masters = repository;
    }

    #endregion
  }

  /// <summary>
  /// Banner item with a single int field, ImageId, stored at record index 0.
  /// </summary>
  public class DocumentItemBanner : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.Banner; }
    }

    public int ImageId { get; set; }

    public DocumentItemBanner() { }

    public DocumentItemBanner(
      int imageId
    ) : this() {
      this.ImageId = imageId;
    }

    #region Reflection

    static DocumentItemBanner() {
      // Equals one plus Banner's position (1) in the base's children array.
      var baseTypeIndex = 2;
      // The index in each RecordFieldInfo must match the case numbers in the accessor switches
      // below. The final flag is true for every int field in this hierarchy and false for strings
      // and arrays, matching the fields the number accessors handle.
      TypeRepository.Register(typeof(DocumentItemBanner), new MergedChildTypeInfo(
        typeof(DocumentItemBanner),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "image_id", 0, true),
        },
        1162225566,
        () => new DocumentItemBanner(),
        baseTypeIndex,
        null
      ));
    }

    /// <summary>
    /// Returns ImageId boxed as an object; any index other than 0 returns null.
    /// </summary>
    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return ImageId;
      }
      return null;
    }
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        // The int is converted to Serialization.Number on return; other indexes give the default
        // Number.
        case 0: return ImageId;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        // The unboxing cast needs a boxed int; a boxed value of another numeric type, such as
        // long, throws InvalidCastException, and so does null.
        case 0: ImageId = (int)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: ImageId = (int)value; break;
      }
    }

    #endregion
  }

  /// <summary>
  /// Input item holding an int CollaborationMasterId at index 0 and a string Label at index 1.
  /// </summary>
  public class DocumentItemCollaborationCodeInput : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.CollaborationCodeInput; }
    }

    public int CollaborationMasterId { get; set; }

    public string Label { get; set; }

    public DocumentItemCollaborationCodeInput() { }

    public DocumentItemCollaborationCodeInput(
      int collaborationMasterId,
      string label
    ) : this() {
      this.CollaborationMasterId = collaborationMasterId;
      this.Label = label;
    }

    #region Reflection

    static DocumentItemCollaborationCodeInput() {
      // Equals one plus its position (13), the last entry in the base's children array.
      var baseTypeIndex = 14;
      TypeRepository.Register(typeof(DocumentItemCollaborationCodeInput), new MergedChildTypeInfo(
        typeof(DocumentItemCollaborationCodeInput),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "collaboration_master_id", 0, true),
          new RecordFieldInfo(typeof(string), "label", 1, false),
        },
        600236829,
        () => new DocumentItemCollaborationCodeInput(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
        case 1: return Label;
      }
      return null;
    }
    /// <summary>
    /// Only index 0 is numeric; asking for Label at index 1 yields the default Number, not the
    /// string.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
      }
      return default(Serialization.Number);
    }

    /// <summary>
    /// Casting null to string succeeds, so Set(1, null) clears Label; Set(0, null) throws, because
    /// null cannot be unboxed to int.
    /// </summary>
    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
        case 1: Label = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
      }
    }

    #endregion
  }

  /// <summary>
  /// Counter item whose numeric fields sit at indexes 0 and 2, with the string Title between them.
  /// The number accessors therefore skip index 1.
  /// </summary>
  public class DocumentItemCollaborationCounter : DocumentItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.CollaborationCounter; }
    }

    public int CollaborationMasterId { get; set; }

    public string Title { get; set; }

    public int Count { get; set; }

    public DocumentItemCollaborationCounter() { }

    public DocumentItemCollaborationCounter(
      int collaborationMasterId,
      string title,
      int count
    ) : this() {
      this.CollaborationMasterId = collaborationMasterId;
      this.Title = title;
      this.Count = count;
    }

    #region Reflection

    static DocumentItemCollaborationCounter() {
      // Equals one plus its position (8) in the base's children array.
      var baseTypeIndex = 9;
      TypeRepository.Register(typeof(DocumentItemCollaborationCounter), new MergedChildTypeInfo(
        typeof(DocumentItemCollaborationCounter),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "collaboration_master_id", 0, true),
          new RecordFieldInfo(typeof(string), "title", 1, false),
          new RecordFieldInfo(typeof(int), "count", 2, true),
        },
        -1118104303,
        () => new DocumentItemCollaborationCounter(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
        case 1: return Title;
        case 2: return Count;
      }
      return null;
    }
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
        // Count is at index 2, not 1, because index 1 is the string Title.
        case 2: return Count;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
        case 1: Title = (string)value; break;
        case 2: Count = (int)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
        case 2: Count = (int)value; break;
      }
    }

    #endregion
    #region IDependent<MasterRepository> members

    /// <summary>
    /// Stores into the base's _masters field, exactly as the base implementation does, so the
    /// inherited MasterRepository getter returns the value set here.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      _masters = repository;
    }

    #endregion
  }

  /// <summary>
  /// Heading item with an int Size at index 0 and a string Text at index 1.
  /// </summary>
  public class DocumentItemHeader : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.Header; }
    }

    public int Size { get; set; }

    public string Text { get; set; }

    public DocumentItemHeader() { }

    public DocumentItemHeader(
      int size,
      string text
    ) : this() {
      this.Size = size;
      this.Text = text;
    }

    #region Reflection

    static DocumentItemHeader() {
      // Equals one plus its position (3) in the base's children array.
      var baseTypeIndex = 4;
      TypeRepository.Register(typeof(DocumentItemHeader), new MergedChildTypeInfo(
        typeof(DocumentItemHeader),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "size", 0, true),
          new RecordFieldInfo(typeof(string), "text", 1, false),
        },
        1776649800,
        () => new DocumentItemHeader(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return Size;
        case 1: return Text;
      }
      return null;
    }
    /// <summary>
    /// Only Size is numeric; index 1 (Text) and unknown indexes give the default Number.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return Size;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: Size = (int)value; break;
        case 1: Text = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: Size = (int)value; break;
      }
    }

    #endregion
  }

  /// <summary>
  /// Button item whose HelpId is resolved to a HelpMaster through the master repository.
  /// </summary>
  public class DocumentItemHelpButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.HelpButton; }
    }

    public int HelpId { get; set; }

    public string Label { get; set; }

    public DocumentItemHelpButton() { }

    public DocumentItemHelpButton(
      int helpId,
      string label
    ) : this() {
      this.HelpId = helpId;
      this.Label = label;
    }

    /// <summary>
    /// Looks up the master on every read; nothing is cached, so a new HelpId or repository takes
    /// effect right away. If SetRepository was never called, MasterRepository is null and reading
    /// this throws NullReferenceException.
    /// </summary>
    public HelpMaster HelpMaster {
      get {
        return this.MasterRepository.GetHelp(HelpId);
      }
    }

    #region Reflection

    static DocumentItemHelpButton() {
      // Equals one plus its position (4) in the base's children array.
      var baseTypeIndex = 5;
      TypeRepository.Register(typeof(DocumentItemHelpButton), new MergedChildTypeInfo(
        typeof(DocumentItemHelpButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "help_id", 0, true),
          new RecordFieldInfo(typeof(string), "label", 1, false),
        },
        94422656,
        () => new DocumentItemHelpButton(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return HelpId;
        case 1: return Label;
      }
      return null;
    }
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return HelpId;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: HelpId = (int)value; break;
        case 1: Label = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: HelpId = (int)value; break;
      }
    }

    #endregion
    #region IDependent<MasterRepository> members

    /// <summary>
    /// Writes the same shared field that HelpMaster reads through the MasterRepository getter.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      _masters = repository;
    }

    #endregion
  }

  /// <summary>
  /// Button item with one int field (CollaborationMasterId at index 0) and four strings at indexes
  /// 1 to 4.
  /// </summary>
  public class DocumentItemOpenCollaborationUrlButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.OpenCollaborationUrlButton; }
    }

    public int CollaborationMasterId { get; set; }

    public string Url { get; set; }

    public string Label { get; set; }

    public string NoncompletionLabel { get; set; }

    public string NoncompletionMessage { get; set; }

    public DocumentItemOpenCollaborationUrlButton() { }

    public DocumentItemOpenCollaborationUrlButton(
      int collaborationMasterId,
      string url,
      string label,
      string noncompletionLabel,
      string noncompletionMessage
    ) : this() {
      this.CollaborationMasterId = collaborationMasterId;
      this.Url = url;
      this.Label = label;
      this.NoncompletionLabel = noncompletionLabel;
      this.NoncompletionMessage = noncompletionMessage;
    }

    #region Reflection

    static DocumentItemOpenCollaborationUrlButton() {
      // Equals one plus its position (6) in the base's children array.
      var baseTypeIndex = 7;
      TypeRepository.Register(typeof(DocumentItemOpenCollaborationUrlButton), new MergedChildTypeInfo(
        typeof(DocumentItemOpenCollaborationUrlButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "collaboration_master_id", 0, true),
          new RecordFieldInfo(typeof(string), "url", 1, false),
          new RecordFieldInfo(typeof(string), "label", 2, false),
          new RecordFieldInfo(typeof(string), "noncompletion_label", 3, false),
          new RecordFieldInfo(typeof(string), "noncompletion_message", 4, false),
        },
        -841853534,
        () => new DocumentItemOpenCollaborationUrlButton(),
        baseTypeIndex,
        null
      ));
    }

    /// <summary>
    /// Case numbers 0 to 4 follow the field order registered above; indexes outside that range
    /// return null.
    /// </summary>
    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
        case 1: return Url;
        case 2: return Label;
        case 3: return NoncompletionLabel;
        case 4: return NoncompletionMessage;
      }
      return null;
    }
    /// <summary>
    /// Only index 0 is numeric; the four string fields give the default Number.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
        case 1: Url = (string)value; break;
        case 2: Label = (string)value; break;
        case 3: NoncompletionLabel = (string)value; break;
        case 4: NoncompletionMessage = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
      }
    }

    #endregion
    #region IDependent<MasterRepository> members

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      _masters = repository;
    }

    #endregion
  }

  /// <summary>
  /// Button item whose only field is the string Label, so both number accessors are empty switches.
  /// </summary>
  public class DocumentItemOpenInvitationUrlButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.OpenInvitationUrlButton; }
    }

    public string Label { get; set; }

    public DocumentItemOpenInvitationUrlButton() { }

    public DocumentItemOpenInvitationUrlButton(
      string label
    ) : this() {
      this.Label = label;
    }

    #region Reflection

    static DocumentItemOpenInvitationUrlButton() {
      // Equals one plus its position (9) in the base's children array.
      var baseTypeIndex = 10;
      TypeRepository.Register(typeof(DocumentItemOpenInvitationUrlButton), new MergedChildTypeInfo(
        typeof(DocumentItemOpenInvitationUrlButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(string), "label", 0, false),
        },
        -1492257563,
        () => new DocumentItemOpenInvitationUrlButton(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return Label;
      }
      return null;
    }
    /// <summary>
    /// No numeric fields exist, so every index gives the default Number.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: Label = (string)value; break;
      }
    }
    /// <summary>
    /// No numeric fields exist, so every write is ignored.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
      }
    }

    #endregion
  }

  /// <summary>
  /// Button item combining an int CollaborationMasterId, an array of PlatformUrlItem and a string
  /// Label.
  /// </summary>
  public class DocumentItemOpenUrlAndIncrementCollaborationCounterButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton; }
    }

    public int CollaborationMasterId { get; set; }

    public PlatformUrlItem[] Items { get; set; }

    public string Label { get; set; }

    public DocumentItemOpenUrlAndIncrementCollaborationCounterButton() { }

    public DocumentItemOpenUrlAndIncrementCollaborationCounterButton(
      int collaborationMasterId,
      PlatformUrlItem[] items,
      string label
    ) : this() {
      this.CollaborationMasterId = collaborationMasterId;
      this.Items = items;
      this.Label = label;
    }

    #region Reflection

    static DocumentItemOpenUrlAndIncrementCollaborationCounterButton() {
      // Equals one plus its position (7) in the base's children array.
      var baseTypeIndex = 8;
      TypeRepository.Register(typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButton), new MergedChildTypeInfo(
        typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(int), "collaboration_master_id", 0, true),
          new RecordFieldInfo(typeof(PlatformUrlItem[]), "items", 1, false),
          new RecordFieldInfo(typeof(string), "label", 2, false),
        },
        377480392,
        () => new DocumentItemOpenUrlAndIncrementCollaborationCounterButton(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
        // Returns the array reference itself, not a copy, so changes a caller makes to its
        // elements show up in this item.
        case 1: return Items;
        case 2: return Label;
      }
      return null;
    }
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 0: return CollaborationMasterId;
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
        // Stores the caller's array by reference; a value of any other type throws
        // InvalidCastException, and null is accepted.
        case 1: Items = (PlatformUrlItem[])value; break;
        case 2: Label = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
        case 0: CollaborationMasterId = (int)value; break;
      }
    }

    #endregion
    #region IDependent<MasterRepository> members

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
      _masters = repository;
    }

    #endregion
  }

  /// <summary>
  /// Button item with two string fields, Url at index 0 and Label at index 1.
  /// </summary>
  public class DocumentItemOpenUrlButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.OpenUrlButton; }
    }

    public string Url { get; set; }

    public string Label { get; set; }

    public DocumentItemOpenUrlButton() { }

    public DocumentItemOpenUrlButton(
      string url,
      string label
    ) : this() {
      this.Url = url;
      this.Label = label;
    }

    #region Reflection

    static DocumentItemOpenUrlButton() {
      // Equals one plus its position (5) in the base's children array.
      var baseTypeIndex = 6;
      TypeRepository.Register(typeof(DocumentItemOpenUrlButton), new MergedChildTypeInfo(
        typeof(DocumentItemOpenUrlButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(string), "url", 0, false),
          new RecordFieldInfo(typeof(string), "label", 1, false),
        },
        -1067888282,
        () => new DocumentItemOpenUrlButton(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return Url;
        case 1: return Label;
      }
      return null;
    }
    /// <summary>
    /// Neither field is numeric, so every index gives the default Number.
    /// </summary>
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: Url = (string)value; break;
        case 1: Label = (string)value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
      }
    }

    #endregion
  }

  /// <summary>
  /// Button item with two string fields, PageGroupName at index 0 and Label at index 1.
  /// </summary>
  public class DocumentItemPageButton : DocumentItem, IRecordAccessor, IRecordNumberAccessor {

    public override DocumentItemType Discriminator {
      get { return DocumentItemType.PageButton; }
    }

    public string PageGroupName { get; set; }

    public string Label { get; set; }

    public DocumentItemPageButton() { }

    public DocumentItemPageButton(
      string pageGroupName,
      string label
    ) : this() {
      this.PageGroupName = pageGroupName;
      this.Label = label;
    }

    #region Reflection

    static DocumentItemPageButton() {
      // Equals one plus its position (2) in the base's children array.
      var baseTypeIndex = 3;
      TypeRepository.Register(typeof(DocumentItemPageButton), new MergedChildTypeInfo(
        typeof(DocumentItemPageButton),
        new RecordFieldInfo[]{
          new RecordFieldInfo(typeof(string), "page_group_name", 0, false),
          new RecordFieldInfo(typeof(string), "label", 1, false),
        },
        -798456016,
        () => new DocumentItemPageButton(),
        baseTypeIndex,
        null
      ));
    }

    object IRecordAccessor.Get(int index) {
      switch (index) {
        case 0: return PageGroupName;
        case 1: return Label;
      }
      return null;
    }
    Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
      }
      return default(Serialization.Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: PageGroupName = (string)value; break;
        case 1: Label = (string)value; break;
      }
    }
    /// <summary>
    /// Neither field is numeric, so every write is ignored.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
      switch (index) {
      }
    }

    #endregion
  }

}
