/*
 * Defines the messages that describe each stage of startup and login as subclasses of
 * StartupProgress. A receiver tells the stages apart by their type. Some stages carry data for the
 * receiver: policy text, an exception, the hero's opening progress, the kind of preload, or the
 * login data. Stages that implement IResponsiveMessage also carry a typed Response that the
 * receiver fills in, and the untyped interface property reads and writes that same value through a
 * cast. Many constructors are internal, so those stages can only be created inside this assembly.
 */
using System;
using GeneratedCommon.ApplicationModel;
using WelneLio;
using Belsavio.DataModels;
using TaskInteraction;
using Belsavio.Field.DataModels;

namespace Belsavio.Models.Login.Progress
{
    /// <summary>
    /// The protected constructor means the base type can only be created as part of one of the
    /// subclasses below.
    /// </summary>
    public abstract class StartupProgress { protected StartupProgress() { } }

    public class Start : StartupProgress, IResponsiveMessage<LoginOption>, IResponsiveMessage
    {
        public LoginOption Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            // The cast unboxes, so setting null or a value of another type throws instead of
            // storing anything.
            set { Response = (LoginOption)value; }
        }
    }

    public class UserPolicyConfirm : StartupProgress, IResponsiveMessage<bool>, IResponsiveMessage
    {
        public readonly string Policy;
        internal UserPolicyConfirm(string policy)
        {
            // Policy is readonly and set only here, so the text shown for confirmation cannot
            // change after the message is created.
            Policy = policy;
        }

        public bool Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            // Same rule as in Start: only a boxed bool is accepted, and null throws.
            set { Response = (bool)value; }
        }
    }
    
    public class RequestPermissions : StartupProgress, IResponsiveMessage<bool>, IResponsiveMessage
    {
        public bool Response { get; set; }

        object IResponsiveMessage.Response
        {
            get { return Response; }
            set { Response = (bool)value; }
        }
    }

    public class Dissent : StartupProgress { internal Dissent() { } }

    public class ErrorRaised : StartupProgress
    {
        public readonly Exception Error;
        internal ErrorRaised(Exception error)
        {
            Error = error;
        }
    }

    public class RestoreLogin : StartupProgress { internal RestoreLogin() { } }

    public class OpeningStarted : StartupProgress { public OpeningStarted() { } }

    public class InitializeHero : StartupProgress
    {
        /// <summary>
        /// State and TemplateId store nothing of their own; both getters and setters forward to
        /// this object.
        /// </summary>
        OpeningProgress _openingProgress;

        public OpeningProgress.OpeningState State
        {
            get
            {
                return _openingProgress.State;
            }
            set
            {
                _openingProgress.State = value;
            }
        }

        public int? TemplateId
        {
            get
            {
                return _openingProgress.TemplateId;
            }
            set
            {
                _openingProgress.TemplateId = value;
            }
        }

        /// <summary>
        /// The private setter leaves the constructor as the only place this flag is set.
        /// </summary>
        public bool IsTransmigrated { get; private set; }

        public InitializeHero(OpeningProgress openingProgress, bool isTransmigrated)
        {
             _openingProgress = openingProgress;
            IsTransmigrated = isTransmigrated;
        }
    }

    public class Preload : StartupProgress
    {
        public enum PreloadType
        {
            OpeningMovie,
            OpeningDrama,
            AllGame,
        }

        /// <summary>
        /// The preload kind is fixed at construction, since the property is get-only.
        /// </summary>
        public PreloadType Type { get; }

        /// <summary>
        /// 新規ユーザーかどうか
        /// </summary>
        public bool IsNewcomer { get; }

        public Preload(PreloadType type, bool isNewcomer)
        {
            Type = type;
            IsNewcomer = isNewcomer;
        }
    }

    public class LoggedIn : StartupProgress
    {
        public readonly GetLoginDataResponse Data;

        /// <summary>
        /// This is evaluated from Data.SyncResult.MainQuest on every read, not stored, so it always
        /// reflects whatever Data currently holds.
        /// </summary>
        public bool IsSinglePlayerTutorial { get => MainQuestExtensions.IsSinglePlayerTutorial(Data.SyncResult.MainQuest); }

        internal LoggedIn(GetLoginDataResponse data)
        {
            Data = data;
        }
    }
}
