/*
 * Carries an error reported by the application: a type value, an optional message text and an
 * optional numeric message code. The three are registered as fields 0, 1 and 2 in the order of
 * their Order values, which the indexed Get and Set follow. Because message and message_code are
 * nullable, a record can hold either, both or neither of them alongside the type.
 */
using System;

namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public class ApplicationError : GeneratedCommon.Reflection.IRecordAccessor {
        [GeneratedCommon.DataMemberAttribute(Name="type", Order=0)]
        public Belsavio.DataModels.ApplicationErrorType Type { get; set; }
        /// <summary>
        /// Message and code are independent; nothing here fills one from the other.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(IsRequired=false, Name="message", Order=1, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public string Message { get; set; }
        [GeneratedCommon.DataMemberAttribute(IsRequired=false, Name="message_code", Order=2, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public int? MessageCode { get; set; }
        public ApplicationError() {
        }
        /// <summary>
        /// Stores each argument as given; null is accepted for message and code.
        /// </summary>
        public ApplicationError(Belsavio.DataModels.ApplicationErrorType type, string message, int? messageCode) {
            this.Type = type;
            this.Message = message;
            this.MessageCode = messageCode;
        }
        /// <summary>
        /// The message and code are a string and a nullable int, so plain assignment through the
        /// value constructor copies them fully.
        /// </summary>
        public ApplicationError(Belsavio.DataModels.ApplicationError x) : 
                this(x.Type, x.Message, x.MessageCode) {
        }
        static ApplicationError() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(ApplicationError),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(ApplicationError),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.ApplicationErrorType), "type", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(string), "message", 1
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int?), "message_code", 2
                                        )
                                }, -236185429,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.ApplicationError New() {
            return new Belsavio.DataModels.ApplicationError();
        }
        /// <summary>
        /// A null message or code is returned as null, while index 0 returns the type.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Type;
            case 1:
                return this.Message;
            case 2:
                return this.MessageCode;
            default:
                return null;
            }
        }
        /// <summary>
        /// Indexes 1 and 2 accept null; index 2 throws InvalidCastException for a boxed value that
        /// is not an int, such as a long. Unknown indexes change nothing.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Type = ((Belsavio.DataModels.ApplicationErrorType)(value));
                break;
            case 1:
                this.Message = ((string)(value));
                break;
            case 2:
                this.MessageCode = ((int?)(value));
                break;
            }
        }
    }
}
