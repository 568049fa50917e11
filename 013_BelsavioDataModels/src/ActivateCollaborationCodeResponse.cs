/*
 * Response to a collaboration code activation. It carries an acquired login bonus, arrays of sync
 * differences per item kind, a general Sync bundle, an ActivateResult status and an internal error
 * string. Code using TypeRepository creates it through the registered factory and fills the eight
 * indexed fields via Set. ActivateResult and InternalErrorResult are outside that table, so Get
 * and Set never reach them. The SetRepository methods then push repositories into the non-null
 * fields, and Items lists the non-null difference arrays followed by Sync's own items.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using Reflection = GeneratedCommon.Reflection;
using Repository = GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// コラボ解禁レスポンス
    /// </summary>
    public struct ActivateCollaborationCodeResponse : Reflection.IRecordAccessor, Reflection.IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Reached by the master-repository path only; Items does not list it.
        /// </summary>
        public AcquiredLoginBonus AcquiredLoginBonus { get; set; }

        /// <summary>
        /// Each collection is an array of differences. A null array is skipped by SetRepository and
        /// Items, while an empty, non-null array is still yielded by Items.
        /// </summary>
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }

        public SyncDifference<Consumable>[] Consumables { get; set; }

        public SyncDifference<Equipment>[] Equipments { get; set; }

        public SyncDifference<Enhancer>[] Enhancers { get; set; }

        public SyncDifference<Material>[] Materials { get; set; }

        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }

        public SyncDifferences Sync { get; set; }

        /// <summary>
        /// Success is the enum's zero value, so a default(ActivateCollaborationCodeResponse)
        /// reports Success.
        /// </summary>
        public enum Result
        {
            Success,
            InvalidCode,
            AlreadyActivateUser,
            Unknown,
        }

        /// <summary>How the activation went; an answered activation is a Success.</summary>
        public Result ActivateResult { get; set; }

        /// <summary>The server's internal error, when it reports one; null otherwise.</summary>
        public string InternalErrorResult { get; set; }


        /// <summary>
        /// コラボ解禁レスポンス
        /// </summary>
        public ActivateCollaborationCodeResponse(AcquiredLoginBonus acquiredLoginBonus, SyncDifference<ParameterIndexedValue>[] points, SyncDifference<Consumable>[] consumables, SyncDifference<Equipment>[] equipments, SyncDifference<Enhancer>[] enhancers, SyncDifference<Material>[] materials, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifferences sync)
        {
            // Assigns the eight indexed fields only, leaving ActivateResult and
            // InternalErrorResult at their defaults: Success and null.
            this.AcquiredLoginBonus = acquiredLoginBonus;
            this.Points = points;
            this.Consumables = consumables;
            this.Equipments = equipments;
            this.Enhancers = enhancers;
            this.Materials = materials;
            this.TreasureBoxes = treasureBoxes;
            this.Sync = sync;
        }
        /// <summary>
        /// Registers eight fields under snake_case wire names. Indices 0 to 7 must match the switch
        /// cases in Get and Set. The factory yields default, so every field starts at its default
        /// value until Set fills it.
        /// </summary>
        static ActivateCollaborationCodeResponse()
        {
            Reflection.TypeRepository.Register(typeof(ActivateCollaborationCodeResponse), new Reflection.ComplexTypeInfo(typeof(ActivateCollaborationCodeResponse), new Reflection.RecordFieldInfo[]
            {
                new Reflection.RecordFieldInfo(typeof(AcquiredLoginBonus), "acquired_login_bonus", 0, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 1, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 2, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 3, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 4, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 5, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 6, false),
                new Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 7, false)
            }, -1300434899, delegate ()
            {
                return default(ActivateCollaborationCodeResponse);
            }, null));
        }

        /// <summary>
        /// Looks up a property by index. Out-of-range indices such as 8 or -1 give null.
        /// </summary>
        object Reflection.IRecordAccessor.Get(int index)
        {
            object result;
            switch (index)
            {
                case 0:
                    result = this.AcquiredLoginBonus;
                    break;
                case 1:
                    result = this.Points;
                    break;
                case 2:
                    result = this.Consumables;
                    break;
                case 3:
                    result = this.Equipments;
                    break;
                case 4:
                    result = this.Enhancers;
                    break;
                case 5:
                    result = this.Materials;
                    break;
                case 6:
                    result = this.TreasureBoxes;
                    break;
                case 7:
                    result = this.Sync;
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// No indexed field is numeric, so numeric reads return the default Number and SetNumber
        /// discards writes.
        /// </summary>
        Serialization.Number Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Serialization.Number);
        }

        /// <summary>
        /// Casts each value to the field's array or record type, so a mismatched type throws
        /// InvalidCastException. An unknown index is ignored. When called through the interface the
        /// struct is boxed, and the write changes that boxed copy.
        /// </summary>
        void Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.AcquiredLoginBonus = (AcquiredLoginBonus)value;
                    break;
                case 1:
                    this.Points = ((SyncDifference<ParameterIndexedValue>[])value);
                    break;
                case 2:
                    this.Consumables = ((SyncDifference<Consumable>[])value);
                    break;
                case 3:
                    this.Equipments = ((SyncDifference<Equipment>[])value);
                    break;
                case 4:
                    this.Enhancers = ((SyncDifference<Enhancer>[])value);
                    break;
                case 5:
                    this.Materials = ((SyncDifference<Material>[])value);
                    break;
                case 6:
                    this.TreasureBoxes = ((SyncDifference<TreasureBox>[])value);
                    break;
                case 7:
                {
                    this.Sync = ((SyncDifferences)value);
                } break;
                default: break;
            }
        }

        void Reflection.IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
        }

        /// <summary>
        /// Forwards the sync repository to Equipments, Enhancers and Sync only, each when non-null.
        /// The struct keeps no reference to the repository itself.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Equipments != null)
            {
                this.Equipments.SetRepository(repository);
            }
            if (this.Enhancers != null)
            {
                this.Enhancers.SetRepository(repository);
            }
            if (this.Sync != null)
            {
                this.Sync.SetRepository(repository);
            }
        }

        /// <summary>
        /// Forwards the master repository to every non-null field except Points, including
        /// AcquiredLoginBonus. Only fields already filled receive it, so Set calls must come first.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.AcquiredLoginBonus != null)
            {
                this.AcquiredLoginBonus.SetRepository(repository);
            }
            if (this.Consumables != null)
            {
                this.Consumables.SetRepository(repository);
            }
            if (this.Equipments != null)
            {
                this.Equipments.SetRepository(repository);
            }
            if (this.Enhancers != null)
            {
                this.Enhancers.SetRepository(repository);
            }
            if (this.Materials != null)
            {
                this.Materials.SetRepository(repository);
            }
            if (this.TreasureBoxes != null)
            {
                this.TreasureBoxes.SetRepository(repository);
            }
            if (this.Sync != null)
            {
                this.Sync.SetRepository(repository);
            }
        }

        /// <summary>
        /// Yields each non-null array under its property name, in the fixed order Points,
        /// Consumables, Equipments, Enhancers, Materials, TreasureBoxes. It then expands Sync's
        /// items after them. AcquiredLoginBonus is never listed, and the iterator runs afresh on
        /// each enumeration.
        /// </summary>
        IEnumerable<Repository.SyncDifferenceItem> Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Points != null)
                {
                    yield return new Repository.SyncDifferenceItem("Points", this.Points);
                }
                if (this.Consumables != null)
                {
                    yield return new Repository.SyncDifferenceItem("Consumables", this.Consumables);
                }
                if (this.Equipments != null)
                {
                    yield return new Repository.SyncDifferenceItem("Equipments", this.Equipments);
                }
                if (this.Enhancers != null)
                {
                    yield return new Repository.SyncDifferenceItem("Enhancers", this.Enhancers);
                }
                if (this.Materials != null)
                {
                    yield return new Repository.SyncDifferenceItem("Materials", this.Materials);
                }
                if (this.TreasureBoxes != null)
                {
                    yield return new Repository.SyncDifferenceItem("TreasureBoxes", this.TreasureBoxes);
                }
                if (this.Sync != null)
                {
                    foreach (Repository.SyncDifferenceItem item in this.Sync.GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
                yield break;
            }
        }
    }
}
