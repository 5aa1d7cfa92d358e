// Stand-in for the Z.ExtensionMethods package, which is not served: the string extensions that
// this program calls, in the global namespace as that package has them. Called members only.
using System;
using System.Security.Cryptography;
using System.Text;

public static class StringExtensions
{
    /// <summary>Splits on a whole string, which net48's string.Split lacks.</summary>
    public static string[] Split(this string @this, string separator, StringSplitOptions options)
    {
        return @this.Split(new[] { separator }, options);
    }

    /// <summary>Encrypts with the RSA key kept under the name key; the result is Base64.</summary>
    public static string EncryptRSA(this string @this, string key)
    {
        using (var rsa = KeyNamed(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
    }

    /// <summary>Decrypts what EncryptRSA made with the same key name.</summary>
    public static string DecryptRSA(this string @this, string key)
    {
        using (var rsa = KeyNamed(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
    }

    private static RSACryptoServiceProvider KeyNamed(string key)
    {
        return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
    }
}
