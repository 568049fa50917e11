/*
 * Describes the record sent to obtain a server URL: client version, an optional platform enum, a
 * login token, a PortableAccount, a SocialAccount and a language code. The static constructor
 * registers these six fields with TypeRepository under indexes 0 to 5, and the accessor switches
 * use the same indexes to read and write them by number. ClientPlatform is the only field exposed
 * through the Number accessors, and it is converted through Int32?.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
[global::System.CodeDom.Compiler.GeneratedCode("tools/rectypegen/gen.py v1.7.36.656", "1.7.36.656")]
public struct GetServerUrlRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
{
    public System.String ClientVersion
    {
        get;
        set;
    }
    public ClientPlatformType? ClientPlatform
    {
        get;
        set;
    }
    public System.String LoginToken
    {
        get;
        set;
    }
    public PortableAccount Account
    {
        get;
        set;
    }
    public SocialAccount SocialAccount
    {
        get;
        set;
    }
    public System.String LanguageCode
    {
        get;
        set;
    }
    /// <summary>
    /// Every field is assigned exactly as given and nothing is validated, so nulls pass straight
    /// into the record.
    /// </summary>
    public GetServerUrlRequest(System.String clientVersion, ClientPlatformType? clientPlatform, System.String loginToken, PortableAccount account, SocialAccount socialAccount, System.String languageCode)
    {
        this.ClientVersion = clientVersion;
        this.ClientPlatform = clientPlatform;
        this.LoginToken = loginToken;
        this.Account = account;
        this.SocialAccount = socialAccount;
        this.LanguageCode = languageCode;
    }

    static GetServerUrlRequest()
    {
        // Field order and indexes here define the mapping used by Get and Set. Only
        // client_platform is flagged true, and it is also the one index that GetNumber and
        // SetNumber handle.
        global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetServerUrlRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(GetServerUrlRequest),
            new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "client_version", 0, false),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(ClientPlatformType?), "client_platform", 1, true),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "login_token", 2, false),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(PortableAccount), "account", 3, false),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SocialAccount), "social_account", 4, false),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(System.String), "language_code", 5, false),
            },
            924648297,
            () => new GetServerUrlRequest(),
            null));
    }

    Object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0: return ClientVersion;
            // ClientPlatform is boxed as a nullable: a null platform comes back as a null
            // reference and a set one as a boxed ClientPlatformType. By the result alone, a caller
            // cannot tell a null platform from an unknown index.
            case 1: return ClientPlatform;
            case 2: return LoginToken;
            case 3: return Account;
            case 4: return SocialAccount;
            case 5: return LanguageCode;
            default: return null;
        }
    }

    GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            // The enum goes through Int32? before becoming a Number, so a null platform reaches
            // the Number conversion as a null Int32?. A platform whose underlying value is 2
            // becomes the Number converted from 2.
            case 1: return (GeneratedCommon.Serialization.Number)(System.Int32?)ClientPlatform;
            default: return default(GeneratedCommon.Serialization.Number);
        }
    }

    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, Object value)
    {
        switch (index)
        {
            case 0: ClientVersion = (System.String)value; break;
            // A null value clears the platform rather than throwing, since the target type is
            // nullable.
            case 1: ClientPlatform = (ClientPlatformType?)value; break;
            case 2: LoginToken = (System.String)value; break;
            case 3: Account = (PortableAccount)value; break;
            case 4: SocialAccount = (SocialAccount)value; break;
            case 5: LanguageCode = (System.String)value; break;
            default: break;
        }
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
    {
        switch (index)
        {
            // Casting through Int32? into the enum does not check that the number names a defined
            // ClientPlatformType member, so any integer the Number yields is stored as is.
            case 1: ClientPlatform = (ClientPlatformType?)(System.Int32?)value; break;
            default: break;
        }
    }
}
}
