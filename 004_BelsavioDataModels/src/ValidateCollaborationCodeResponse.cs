/*
 * Holds the result of checking a collaboration code: a validity flag, a title and a message. The
 * static constructor registers the type with TypeRepository, giving three fields by name and index
 * plus a parameterless factory. Generic code can then create instances and read or write fields by
 * index through IRecordAccessor. The indices in that field table must match the cases in Get and
 * Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System;
using System.Linq.Expressions;

namespace Belsavio.DataModels {
    public class ValidateCollaborationCodeResponse : IRecordAccessor {
        public bool IsValid {
            get;
            set;
        }

        public string CollaborationTitle {
            get;
            set;
        }

        public string Message {
            get;
            set;
        }

        public ValidateCollaborationCodeResponse() {
        }

        public ValidateCollaborationCodeResponse(bool isValid, string collaborationTitle, string message) {
            this.IsValid = isValid;
            this.CollaborationTitle = collaborationTitle;
            this.Message = message;
        }

        /// <summary>
        /// Copies all three values; the copy shares the same string instances.
        /// </summary>
        public ValidateCollaborationCodeResponse(ValidateCollaborationCodeResponse x) : this(x.IsValid, x.CollaborationTitle, x.Message) { }

        /// <summary>
        /// Runs once, before the type's first use, so the registration exists only after something
        /// touches this class.
        /// </summary>
        static ValidateCollaborationCodeResponse() {
            var fields = new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof( bool ), "is_valid", 0),
                    new RecordFieldInfo(typeof( string ), "collaboration_title", 1),
                    new RecordFieldInfo(typeof( string ), "message", 2),
                };
            TypeRepository.Register( typeof( ValidateCollaborationCodeResponse ), new ComplexTypeInfo( typeof( ValidateCollaborationCodeResponse ), fields, 346959720, New, ( Func<object, IRecordAccessor> )null ) );
        }

        private static ValidateCollaborationCodeResponse New() => new ValidateCollaborationCodeResponse();

        /// <summary>
        /// An unknown index returns null rather than throwing, e.g. Get(3) yields null.
        /// </summary>
        object IRecordAccessor.Get( int index ) {
            switch ( index ) {
                case 0:
                    return this.IsValid;
                case 1:
                    return this.CollaborationTitle;
                case 2:
                    return this.Message;
                default:
                    return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored; at index 0 a null or non-bool value makes the cast throw.
        /// </summary>
        void IRecordAccessor.Set( int index, object value ) {
            switch ( index ) {
                case 0:
                    this.IsValid = ( bool )value;
                    break;
                case 1:
                    this.CollaborationTitle = ( string )value;
                    break;
                case 2:
                    this.Message = ( string )value;
                    break;
            }
        }
    }
}
