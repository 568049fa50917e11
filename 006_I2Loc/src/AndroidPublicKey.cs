/// <summary>
/// Supplies a fixed Android public key string; every instance returns the same literal.
/// </summary>
public struct AndroidPublicKey {
    public string Value {
        get {
            return "YOUR_ANDROID_PUBLIC_KEY";
        }
    }
}
