/*
 * Represents alliance administration actions as a family of types selected by an
 * AllianceAdministrationType value. New turns a type value into a fresh action instance.
 * CanAdminister checks a user's alliance authority flags against the action's Discriminator. The
 * static constructor registers the base type with the type repository together with its 13
 * concrete subtypes, so generic reflection and serialization code can resolve any of them from the
 * base. The base has no record fields of its own, so every indexed accessor here only has a
 * default branch.
 */
#pragma warning disable 1591

using System;

using GeneratedCommon;
using GeneratedCommon.Serialization;

using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.DataModels
{
    // AllianceAdministration
    // AllianceAdministrationPromoteRank | AllianceAdministrationKickOut | AllianceAdministrationRename | AllianceAdministrationEditDescription | AllianceAdministrationChangeMemorialTitle | AllianceAdministrationUpdateAllianceIcon | AllianceAdministrationRecruit | AllianceAdministrationApproveApplicants | AllianceAdministrationInduce | AllianceAdministrationAssign | AllianceAdministrationSwitchLeader | AllianceAdministrationDissolve | AllianceAdministrationChangeLanguageCode

    public abstract class AllianceAdministration : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        #region Methods

        /// <summary>
        /// The Discriminator is cast directly to AllianceAuthorityType, so each
        /// AllianceAdministrationType value must have the same numeric value as the authority flag
        /// that permits that action. The result is true only when that flag is set in the user's
        /// AllianceAuthorityType. A null user throws when self.AllianceAuthorityType is read.
        /// </summary>
        public bool CanAdminister( User self ) => AllianceAuthorityTypeExtensions.HasFlag( self.AllianceAuthorityType, (AllianceAuthorityType)Discriminator );

        #endregion

        #region Abstract

        /// <summary>
        /// This getter is virtual, so a derived type can report its own kind. The base getter
        /// returns default(AllianceAdministrationType), which is what CanAdminister uses if a type
        /// does not override it.
        /// </summary>
        public virtual AllianceAdministrationType Discriminator { get { return default(AllianceAdministrationType); } }

        #endregion

        #region Discriminator Creator

        /// <summary>
        /// Each listed value creates a new, default-constructed instance of the matching subtype.
        /// Callers get a separate object on every call and must fill in any subtype data
        /// themselves.
        /// </summary>
        public static AllianceAdministration New( AllianceAdministrationType disc )
        {
            switch ( disc )
            {
                case AllianceAdministrationType.PromoteRank: return new AllianceAdministrationPromoteRank();
                case AllianceAdministrationType.KickOut: return new AllianceAdministrationKickOut();
                case AllianceAdministrationType.Rename: return new AllianceAdministrationRename();
                case AllianceAdministrationType.EditDescription: return new AllianceAdministrationEditDescription();
                case AllianceAdministrationType.ChangeMemorialTitle: return new AllianceAdministrationChangeMemorialTitle();
                case AllianceAdministrationType.UpdateAllianceIcon: return new AllianceAdministrationUpdateAllianceIcon();
                case AllianceAdministrationType.Recruit: return new AllianceAdministrationRecruit();
                case AllianceAdministrationType.ApproveApplicants: return new AllianceAdministrationApproveApplicants();
                case AllianceAdministrationType.Induce: return new AllianceAdministrationInduce();
                case AllianceAdministrationType.Assign: return new AllianceAdministrationAssign();
                case AllianceAdministrationType.SwitchLeader: return new AllianceAdministrationSwitchLeader();
                case AllianceAdministrationType.Dissolve: return new AllianceAdministrationDissolve();
                case AllianceAdministrationType.ChangeLanguageCode: return new AllianceAdministrationChangeLanguageCode();
            }
            // Any value not matched above, including an out-of-range cast, falls through to a
            // PromoteRank instance rather than throwing.
            return new AllianceAdministrationPromoteRank();
        }

        #endregion

        #region Type Info

        #pragma warning disable 219,162
        /// <summary>
        /// The types array lists the same 13 subtypes that New can create. A new action kind has to
        /// be added both here and in New to be both registered and constructible.
        /// </summary>
        static AllianceAdministration()
        {
            Type T = typeof( AllianceAdministration );
            var types = new Type[]{ typeof(AllianceAdministrationPromoteRank), typeof(AllianceAdministrationKickOut), typeof(AllianceAdministrationRename), typeof(AllianceAdministrationEditDescription), typeof(AllianceAdministrationChangeMemorialTitle), typeof(AllianceAdministrationUpdateAllianceIcon), typeof(AllianceAdministrationRecruit), typeof(AllianceAdministrationApproveApplicants), typeof(AllianceAdministrationInduce), typeof(AllianceAdministrationAssign), typeof(AllianceAdministrationSwitchLeader), typeof(AllianceAdministrationDissolve), typeof(AllianceAdministrationChangeLanguageCode) };
            GeneratedCommon.Reflection.TypeRepository.Register( T, new GeneratedCommon.Reflection.MergedBaseTypeInfo( typeof(AllianceAdministration), new GeneratedCommon.Reflection.RecordFieldInfo[]{  }, -2009580701, types, null ) );
        }

        /// <summary>
        /// The base exposes no fields, so reads return null or a default Number and writes through
        /// Set or SetNumber are ignored for every index.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                default: return null;
            }
        }

        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                default: return default(GeneratedCommon.Serialization.Number); 
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                default: break;
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, GeneratedCommon.Serialization.Number value )
        {
            switch ( index )
            {
                default: break;
            }
        }

        #pragma warning restore 219,162
        #endregion
    }
}

#pragma warning restore 1591
