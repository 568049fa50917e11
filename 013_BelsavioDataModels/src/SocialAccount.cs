/*
 * Holds one social login record, a SocialType and an access token string, and exposes both to
 * generic record code by position: index 0 is Type and index 1 is AccessToken. The static
 * constructor registers that field list with TypeRepository, and the four accessor methods map the
 * same indices onto the properties. The array positions, the switch cases and the constructor
 * order must therefore stay in step. Only index 0 has a numeric path, where the enum travels as
 * its int value.
 */
using System;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'SocialAccount'.

namespace Belsavio.DataModels
{
    public class SocialAccount:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::Belsavio.DataModels.SocialType Type { get; set; }        
        public string AccessToken { get; set; }        
        public SocialAccount() {}
        public SocialAccount(global::Belsavio.DataModels.SocialType type, string accessToken)
        {
            this.Type = type;
            this.AccessToken = accessToken;
        }
        static SocialAccount()
        {
            // Each RecordFieldInfo gives the field's type, its snake_case name, its index and a
            // flag that is true only for Type, the one field that GetNumber and SetNumber handle.
            // The lambda builds an empty instance that a caller can then fill through Set.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SocialAccount), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SocialAccount), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SocialType), "type", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "access_token", 1, false) }, -2073077033, () => new Belsavio.DataModels.SocialAccount()));
            
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Type;
                case 1:
                    return this.AccessToken;
            }
            // An index other than 0 or 1 also gives null, so a null result cannot tell an unknown
            // index from an AccessToken that was never set.
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // The enum is cast to int first, so a SocialType member whose value is 3
                    // travels as the number 3.
                    return (global::GeneratedCommon.Serialization.Number)(int)this.Type;
            }
            // Index 1 is a string and has no numeric form, so it falls through to the default
            // Number along with any unknown index.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This is an unboxing cast, so passing null here throws instead of clearing
                    // the field.
                    this.Type = (global::Belsavio.DataModels.SocialType)value;
                    break;
                case 1:
                    this.AccessToken = (string)value;
                    break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    // This mirrors GetNumber: the Number is converted to int and then to
                    // SocialType, so a value with no named member is still stored.
                    this.Type = (global::Belsavio.DataModels.SocialType)(int)value;
                    break;
            }
        }
	}
}
