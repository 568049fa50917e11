/*
 * Carries fifteen SyncData fields, each with a different element type, and lets generic
 * GeneratedCommon code work with them without knowing this struct. The static constructor records
 * the field layout in TypeRepository as snake_case keys with indexes 0 to 14. The Get and Set
 * switches use those same indexes, so the table and both switches must stay in step. The number
 * accessors are empty because no field is numeric. Two SetRepository overloads hand a repository
 * to the non-null fields, each to a different subset, and Items lists the non-null fields under
 * their property names in index order.
 */
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
    /// <summary>
    /// Because this is a struct, assigning or passing it copies all fifteen property values. A
    /// method called through one of the explicit interfaces on a boxed instance changes that box,
    /// not any struct variable the box was copied from.
    /// </summary>
    public struct SynchronizeJobCompletionResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncDataResponse {
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Index 0, key city_position. Get and Items read it, but neither SetRepository overload
        /// passes a repository to it.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Position> CityPosition { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Index 1, and the first field that both SetRepository overloads reach.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Job> Jobs { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Unlike the other fourteen properties, this one is internal rather than public. Get, Set
        /// and Items still expose it by index 2 and under the name Soldiers.
        /// </summary>
        internal global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> Soldiers { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Shares the Soldier element type with Soldiers and LightModeWoundedSoldiers, so Set
        /// cannot tell these three apart by the value's type. Only the index (3 here) decides which
        /// one a value lands in.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> WoundedSoldiers { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> LightModeWoundedSoldiers { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Valiant> Valiants { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Index 6. It receives a repository only from the MasterRepository overload, as do
        /// Materials and TreasureBoxes.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Consumable> Consumables { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Material> Materials { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Enhancer> Enhancers { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.TreasureBox> TreasureBoxes { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Index 10. Like CityPosition and FirstSituationInfo, it gets no repository from either
        /// SetRepository overload.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.ParameterIndexedValue> Points { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.MainQuest> MainQuest { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.FirstSituationInfo> FirstSituationInfo { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Reinforcement> Reinforcements { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RallyAttackInfo> RallyAttacks { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
        /// <summary>
        /// Assigns every property from its matching argument in declaration order, with no checks,
        /// and stores null arguments as given. SetRepository and Items later skip those null
        /// fields. The argument-free instance made by the registered factory leaves all fifteen
        /// properties at their default, so a record filled through Set starts with every field
        /// absent until its index is written.
        /// </summary>
        public SynchronizeJobCompletionResponse(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Position> cityPosition, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Job> jobs, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> soldiers, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> woundedSoldiers, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier> lightModeWoundedSoldiers, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Valiant> valiants, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Consumable> consumables, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Material> materials, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Enhancer> enhancers, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.TreasureBox> treasureBoxes, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.ParameterIndexedValue> points, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.MainQuest> mainQuest, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.FirstSituationInfo> firstSituationInfo, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Reinforcement> reinforcements, global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RallyAttackInfo> rallyAttacks) {
#line default
#line 20 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            CityPosition = cityPosition;
#line 21 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Jobs = jobs;
#line 22 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Soldiers = soldiers;
#line 23 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            WoundedSoldiers = woundedSoldiers;
#line 24 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            LightModeWoundedSoldiers = lightModeWoundedSoldiers;
#line 25 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Valiants = valiants;
#line 26 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Consumables = consumables;
#line 27 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Materials = materials;
#line 28 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Enhancers = enhancers;
#line 29 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            TreasureBoxes = treasureBoxes;
#line 30 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Points = points;
#line 31 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            // MainQuest and FirstSituationInfo share their names with their element types, so the
            // this. qualifier makes plain that the property, not the type, is the assignment
            // target.
            this.MainQuest = mainQuest;
#line 32 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            this.FirstSituationInfo = firstSituationInfo;
#line 33 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            Reinforcements = reinforcements;
#line 34 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            RallyAttacks = rallyAttacks;
#line default
        }
#line default
#line default
        /// <summary>
        /// Registers the field table with TypeRepository. Under C# rules a struct's static
        /// constructor runs on the first static member access or the first call of an explicitly
        /// declared constructor such as the one above. Merely creating a default value does not
        /// trigger it, so the registration exists only once the type has been touched in one of
        /// those ways.
        /// </summary>
        static SynchronizeJobCompletionResponse() {
            // Each RecordFieldInfo pairs a field's SyncData type with its snake_case key and an
            // index. That index is what Get and Set switch on, so reordering entries or properties
            // without renumbering both switches makes a key read or write the wrong property. The
            // factory lambda yields an instance whose properties are all unset, for the caller to
            // fill by index.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeJobCompletionResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeJobCompletionResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
#line 1 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Position>), "city_position", 0, false),
#line 2 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Job>), "jobs", 1, false),
#line 3 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>), "soldiers", 2, false),
#line 4 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>), "wounded_soldiers", 3, false),
#line 5 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>), "light_mode_wounded_soldiers", 4, false),
#line 6 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Valiant>), "valiants", 5, false),
#line 7 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Consumable>), "consumables", 6, false),
#line 8 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Material>), "materials", 7, false),
#line 9 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Enhancer>), "enhancers", 8, false),
#line 10 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.TreasureBox>), "treasure_boxes", 9, false),
#line 11 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.ParameterIndexedValue>), "points", 10, false),
#line 12 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.MainQuest>), "main_quest", 11, false),
#line 13 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.FirstSituationInfo>), "first_situation_info", 12, false),
#line 14 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Reinforcement>), "reinforcements", 13, false),
#line 15 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RallyAttackInfo>), "rally_attacks", 14, false)
#line 40 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    }, -351508218, () => new SynchronizeJobCompletionResponse(), null));
#line default
        }
        /// <summary>
        /// Returns the property at an index from the registered table. For example, Get(10) returns
        /// Points and Get(14) returns RallyAttacks.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.CityPosition;
            case 1:
                return this.Jobs;
            case 2:
                return this.Soldiers;
            case 3:
                return this.WoundedSoldiers;
            case 4:
                return this.LightModeWoundedSoldiers;
            case 5:
                return this.Valiants;
            case 6:
                return this.Consumables;
            case 7:
                return this.Materials;
            case 8:
                return this.Enhancers;
            case 9:
                return this.TreasureBoxes;
            case 10:
                return this.Points;
            case 11:
                return this.MainQuest;
            case 12:
                return this.FirstSituationInfo;
            case 13:
                return this.Reinforcements;
            case 14:
                return this.RallyAttacks;
            // Any index outside 0 to 14, negative ones included, yields null. That is the same
            // result an unset field gives, so the return value alone cannot tell an unknown index
            // from an empty field.
            default:
                return null;
            }
        }
        /// <summary>
        /// No field here is numeric, so every index falls to the default branch and returns
        /// default(Number).
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            default:
                return default(global::GeneratedCommon.Serialization.Number);
            }
        }
        /// <summary>
        /// Casts the value to the exact SyncData type of the property at that index before storing
        /// it, and a value of another type throws InvalidCastException. For example, Set(3, x) with
        /// x a SyncData&lt;Soldier&gt; replaces WoundedSoldiers, while the same x at index 4
        /// replaces LightModeWoundedSoldiers instead.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            // Indexes with no case fall out of the switch untouched, so a write to an unknown
            // index is dropped without any error.
            switch (index) {
            case 0:
                this.CityPosition = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Position>)value;
                break;
            case 1:
                this.Jobs = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Job>)value;
                break;
            case 2:
                this.Soldiers = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>)value;
                break;
            case 3:
                this.WoundedSoldiers = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>)value;
                break;
            case 4:
                this.LightModeWoundedSoldiers = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Soldier>)value;
                break;
            case 5:
                this.Valiants = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Valiant>)value;
                break;
            case 6:
                this.Consumables = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Consumable>)value;
                break;
            case 7:
                this.Materials = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Material>)value;
                break;
            case 8:
                this.Enhancers = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Enhancer>)value;
                break;
            case 9:
                this.TreasureBoxes = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.TreasureBox>)value;
                break;
            case 10:
                this.Points = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.ParameterIndexedValue>)value;
                break;
            case 11:
                this.MainQuest = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.MainQuest>)value;
                break;
            case 12:
                this.FirstSituationInfo = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.FirstSituationInfo>)value;
                break;
            case 13:
                this.Reinforcements = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.Reinforcement>)value;
                break;
            case 14:
                this.RallyAttacks = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RallyAttackInfo>)value;
                break;
            }
        }
        /// <summary>
        /// With no numeric fields the switch has no cases, so every call does nothing, whatever the
        /// index or value.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch (index) {
            }
        }
        /// <summary>
        /// Passes the SyncRepository, through DependentExtensions.SetRepository, to nine fields in
        /// index order, each only when it is not null. CityPosition, Consumables, Materials,
        /// TreasureBoxes, Points and FirstSituationInfo are left out. A new field is reached here
        /// only if a matching line is added.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository) {
            if (this.Jobs != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Jobs, repository);
            if (this.Soldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Soldiers, repository);
            if (this.WoundedSoldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.WoundedSoldiers, repository);
            if (this.LightModeWoundedSoldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.LightModeWoundedSoldiers, repository);
            if (this.Valiants != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Valiants, repository);
            if (this.Enhancers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Enhancers, repository);
            if (this.MainQuest != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.MainQuest, repository);
            if (this.Reinforcements != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Reinforcements, repository);
            if (this.RallyAttacks != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.RallyAttacks, repository);
        }
        /// <summary>
        /// Passes the MasterRepository to twelve fields, a wider set than the SyncRepository
        /// overload. Consumables, Materials and TreasureBoxes are included here, while
        /// CityPosition, Points and FirstSituationInfo are left out of both overloads. Null fields
        /// are skipped, so on an instance whose fields are all unset this reaches nothing. It takes
        /// effect only after construction or the Set calls have filled the fields.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository) {
            if (this.Jobs != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Jobs, repository);
            if (this.Soldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Soldiers, repository);
            if (this.WoundedSoldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.WoundedSoldiers, repository);
            if (this.LightModeWoundedSoldiers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.LightModeWoundedSoldiers, repository);
            if (this.Valiants != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Valiants, repository);
            if (this.Consumables != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Consumables, repository);
            if (this.Materials != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Materials, repository);
            if (this.Enhancers != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Enhancers, repository);
            if (this.TreasureBoxes != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.TreasureBoxes, repository);
            if (this.MainQuest != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.MainQuest, repository);
            if (this.Reinforcements != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Reinforcements, repository);
            if (this.RallyAttacks != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.RallyAttacks, repository);
        }
        /// <summary>
        /// Produces one SyncDataItem per non-null field, pairing the property name with its value,
        /// in index order from CityPosition to RallyAttacks. For example, with only Jobs and Points
        /// set it yields ("Jobs", Jobs) then ("Points", Points). With nothing set it yields an
        /// empty sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDataItem> global::GeneratedCommon.Repository.ISyncDataResponse.Items {
            // This is an iterator block, so no field is checked until the sequence is enumerated.
            // Inside a struct it works on a copy of this taken when Items is read, so reassigning
            // a property afterwards does not change what that sequence yields.
            get {
#line 38 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                // The item names are the PascalCase property names, not the snake_case keys from
                // the registered table, so renaming a field means changing both strings.
                if (this.CityPosition != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 39 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "CityPosition", this.CityPosition);
#line 39 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Jobs != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 40 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Jobs", this.Jobs);
#line 40 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                // Soldiers appears here despite being internal, so its contents reach whoever
                // enumerates Items under the name Soldiers.
                if (this.Soldiers != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 41 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Soldiers", this.Soldiers);
#line 41 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.WoundedSoldiers != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 42 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "WoundedSoldiers", this.WoundedSoldiers);
#line 42 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.LightModeWoundedSoldiers != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 43 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "LightModeWoundedSoldiers", this.LightModeWoundedSoldiers);
#line 43 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Valiants != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 44 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Valiants", this.Valiants);
#line 44 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Consumables != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 45 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Consumables", this.Consumables);
#line 45 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Materials != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 46 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Materials", this.Materials);
#line 46 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Enhancers != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 47 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Enhancers", this.Enhancers);
#line 47 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.TreasureBoxes != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 48 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "TreasureBoxes", this.TreasureBoxes);
#line 48 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Points != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 49 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Points", this.Points);
#line 49 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.MainQuest != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 50 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "MainQuest", this.MainQuest);
#line 50 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.FirstSituationInfo != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 51 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "FirstSituationInfo", this.FirstSituationInfo);
#line 51 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                if (this.Reinforcements != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 52 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "Reinforcements", this.Reinforcements);
#line 52 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                // This is the last check in the sequence. A field added after RallyAttacks needs
                // its own line here to appear in Items.
                if (this.RallyAttacks != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 53 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
                    "RallyAttacks", this.RallyAttacks);
#line 36 "Belsavio.DataModels/SynchronizeJobCompletionResponse.belsavio"
            }
#line default
        }
    }
}
