/*
 * Keeps a SecureString's contents as AES ciphertext plus IV so the object can go through data
 * contract or binary serialization. The constructor marshals the string to an ANSI copy, encrypts
 * it under a key taken from the Fact2 value of a static KeySource, and clears the plaintext.
 * ToSecureString and ToUnSecureString decrypt with the same key and the stored IV. After
 * deserialization, alternate member pairs can replace Data and IV.
 */
using System.Security;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using Velroren.Production.Ofm.SecurityProviderInterfaces;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    [Serializable]
    [DataContract]
    public class SerializableSecureString : ISerializableSecureString
    {
        [DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
        private static extern uint GlobalSize(IntPtr hMem);

        // kernel32 exists on Windows only; elsewhere the ANSI copy is measured up to its terminator.
        private static int AllocatedSize(IntPtr hMem)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return (int)GlobalSize(hMem);
            }

            // The count includes the terminator: for "ab" the bytes 'a', 'b', 0 give 3. GlobalSize
            // can report more than the string, so the copied buffer may carry bytes past the
            // terminator.
            int size = 0;
            while (Marshal.ReadByte(hMem, size++) != 0)
            {
            }

            return size;
        }

        [DataMember(Name = "data")]
        private byte[] Data;
        [DataMember(Name = "iv")]
        private byte[] IV;

        [DataMember(Name = "cioy8")]
        private readonly byte[] CryptedData;
        [DataMember(Name = "mc3")]
        private readonly byte[] KeyIvMemory;

        [DataMember(Name = "k5e7x")]
        private readonly byte[] LogoImg;
        [DataMember(Name = "qsc")]
        private readonly byte[] KeyImgMemory;

        /// <summary>
        /// The same Guid appears in SerializableSecurityConnection; here Fact1 and Fact2 supply key
        /// material.
        /// </summary>
        private static readonly KeySource selfProudctionKey = new KeySource(new Guid(435820201, 23079, 17978, 160, 1, 74, 55, 57, 213, 122, 54));

        public SerializableSecureString(SecureString ss)
        {
            if (ss == null)
            {
                throw new ArgumentNullException("SecureString instance cannot be null");
            }

            IntPtr unmanagedString = IntPtr.Zero;

            // Gives b a non-null value before the try, so the clearing loop in finally has an
            // array to walk if marshalling fails; it is replaced by the plaintext copy.
            byte[] b = GetKey(selfProudctionKey.Fact1);

            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocAnsi(ss);
                int bSize = AllocatedSize(unmanagedString);
                b = new byte[bSize];
                Marshal.Copy(unmanagedString, b, 0, bSize);

                using (var sAlg = new AesManaged())
                {
                    // The key has one byte per character of Fact2, so the AesManaged setter
                    // accepts it only at 16, 24 or 32 characters.
                    sAlg.Key = GetKey(selfProudctionKey.Fact2);
                    // A fresh random IV per instance, stored because decryption must reuse it.
                    this.IV = sAlg.IV;

                    using (var encryptor = sAlg.CreateEncryptor())
                    {
                        // AesManaged defaults to CBC with PKCS7 padding, so 6 plaintext bytes
                        // become 16 ciphertext bytes and 16 become 32.
                        Data = encryptor.TransformFinalBlock(b, 0, b.Length);
                    }
                }
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocAnsi(unmanagedString);

                for (int x = 0; x < b.Length; x++)
                {
                    b[x] = 0;
                }
            }
        }

        public SecureString ToSecureString()
        {
            using (var sAlg = new AesManaged())
            {
                sAlg.Key = this.GetKey(selfProudctionKey.Fact2);
                sAlg.IV = this.IV;

                using (var decryptor = sAlg.CreateDecryptor())
                {
                    var decryptedText = decryptor.TransformFinalBlock(Data, 0, Data.Length);

                    char[] decryptedChars = Encoding.Default.GetChars(decryptedText);

                    SecureString output = new SecureString();
                    foreach (char c in decryptedChars)
                    {
                        // Stops at the first null, which drops the terminator and anything copied
                        // after it; a string containing a null is cut there.
                        if (c == '\0')
                        {
                            break;
                        }
                        output.AppendChar(c);
                    }

                    // do best effort erasing memory ...

                    for (int i = 0; i < decryptedChars.Length; i++)
                    {
                        // SecureString has already taken the characters, so the decoded arrays are
                        // overwritten with filler values.
                        decryptedChars[i] = (char)1;
                    }

                    for (int i = 0; i < decryptedText.Length; i++)
                    {
                        decryptedText[i] = 2;
                    }

                    output.MakeReadOnly();

                    return output;
                }
            }
        }

        public string ToUnSecureString()
        {
            using (var sAlg = new AesManaged())
            {
                sAlg.Key = this.GetKey(selfProudctionKey.Fact2);
                sAlg.IV = this.IV;

                using (var decryptor = sAlg.CreateDecryptor())
                {
                    var decryptedText = decryptor.TransformFinalBlock(Data, 0, Data.Length);

                    char[] decryptedChars = Encoding.Default.GetChars(decryptedText);

                    // Trim removes nulls only at both ends, so decrypted "a\0b\0" yields "a\0b",
                    // where ToSecureString would keep only "a".
                    return new string(decryptedChars).Trim('\0');
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private byte[] GetKey(SecureString ss)
        {
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Marshal.SecureStringToGlobalAllocAnsi(ss);
                // Copies exactly ss.Length bytes, leaving out the terminator; the caller owns the
                // returned key array.
                byte[] b = new byte[ss.Length];
                Marshal.Copy(unmanagedString, b, 0, ss.Length);
                return b;
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocAnsi(unmanagedString);
            }
        }

        #region Old Security Key

        /// <summary>
        /// Runs once members are set; the cioy8/mc3 pair takes priority over k5e7x/qsc, and when
        /// neither pair is complete the values read into data and iv stay.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializing(StreamingContext context)
        {
            if ((CryptedData != null) && (KeyIvMemory != null))
            {
                Data = CryptedData;
                IV = KeyIvMemory;
            }
            else if ((LogoImg != null) && (KeyImgMemory != null))
            {
                Data = LogoImg;
                IV = KeyImgMemory;
            }
        }

        #endregion
    }
}
