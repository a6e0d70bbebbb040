/*
 * Protects a list of connection details by serializing it to data contract XML, AES-encrypting the
 * bytes under a key from the Fact3 value of a static KeySource, and keeping only ciphertext and
 * IV. ToConnectionDetail reverses the steps: it decrypts with the stored IV, then deserializes the
 * wrapper and returns its list. Custom ISerializable members write the two arrays as "data" and
 * "iv" and read them back, trying alternate names when those are absent.
 */
using System.Security;
using Velroren.Production.Ofm.SecurityProviderInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    [Serializable]
    public class SerializableSecurityConnection : ISerializableSecurityConnection, ISerializable
    {
        [DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
        private static extern uint GlobalSize(IntPtr hMem);

        /// <summary>
        /// Same Guid as in SerializableSecureString; only Fact3 is read here.
        /// </summary>
        private readonly static KeySource selfProudctionKey = new KeySource(new Guid(435820201, 23079, 17978, 160, 1, 74, 55, 57, 213, 122, 54));

        private readonly byte[] CryptedConnectString;
        private readonly byte[] KeyIvConnectString;

        public SerializableSecurityConnection(IList<IConnectionDetail> cd)
        {
            if (cd == null)
            {
                throw new ArgumentNullException("cd");
            }

            // The list is wrapped so DataContractSerializer has a concrete root type whose
            // KnownType covers the interface-typed items.
            ConnectionListWrapper clw = new ConnectionListWrapper();
            clw.ConnList = cd;
            byte[] b = ToCoding(clw);

            try
            {
                using (var sAlg = new AesManaged())
                {
                    // One key byte per Fact3 character, so Fact3 must be 16, 24 or 32 characters
                    // long for the setter to accept it.
                    sAlg.Key = GetKey(selfProudctionKey.Fact3);
                    this.KeyIvConnectString = sAlg.IV;

                    using (var encryptor = sAlg.CreateEncryptor())
                    {
                        CryptedConnectString = encryptor.TransformFinalBlock(b, 0, b.Length);
                    }
                }
            }
            finally
            {
                // Clears the plaintext XML whether or not encryption succeeded.
                for (int x = 0; x < b.Length; x++)
                {
                    b[x] = 0;
                }
            }
        }

        private byte[] ToCoding(object o)
        {
            if (o == null)
                return null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Uses the runtime type of o, so ObjectFromBuffer must be given the same type to
                // read it back.
                new DataContractSerializer(o.GetType()).WriteObject(ms, o);
                return ms.ToArray();
            }
        }

        private object ObjectFromBuffer(byte[] buff, Type t)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                DataContractSerializer bf = new DataContractSerializer(t);
                ms.Write(buff, 0, buff.Length);
                // Rewinds after writing; without it ReadObject would start at the end of the
                // stream.
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return bf.ReadObject(ms);
            }
        }

        public IList<IConnectionDetail> ToConnectionDetail()
        {
            using (var sAlg = new AesManaged())
            {
                sAlg.Key = GetKey(selfProudctionKey.Fact3);
                sAlg.IV = this.KeyIvConnectString;

                using (var decryptor = sAlg.CreateDecryptor())
                {
                    // A key or IV that differs from the encrypting pair normally fails padding
                    // removal with a CryptographicException rather than returning garbage.
                    var decryptedText = decryptor.TransformFinalBlock(CryptedConnectString, 0, CryptedConnectString.Length);
                    // The as cast yields null when ReadObject returns null or an object of another
                    // type, and then the method returns null.
                    ConnectionListWrapper clw = ObjectFromBuffer(decryptedText, typeof(ConnectionListWrapper)) as ConnectionListWrapper;
                    if (clw != null)
                    {
                        return clw.ConnList;
                    }
                    else
                    {
                        return null;
                    }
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
                byte[] b = new byte[ss.Length];
                Marshal.Copy(unmanagedString, b, 0, ss.Length);
                return b;
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocAnsi(unmanagedString);
            }
        }

        /// <summary>
        /// Only the two arrays are written; the key is never part of the serialized state.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("data", CryptedConnectString, typeof(byte[]));
            info.AddValue("iv", KeyIvConnectString, typeof(byte[]));
        }

        /// <summary>
        /// Each field is read under its primary name, then under two alternates in order; GetValue
        /// throws SerializationException for a missing name, so if all three are absent the last
        /// exception escapes and construction fails.
        /// </summary>
        public SerializableSecurityConnection(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.CryptedConnectString = (byte[])info.GetValue("data", typeof(byte[]));
            }
            catch (SerializationException)
            {
                try
                {
                    this.CryptedConnectString = (byte[])info.GetValue("csd3f3d", typeof(byte[]));
                }
                catch (SerializationException)
                {
                    this.CryptedConnectString = (byte[])info.GetValue("q23b34b", typeof(byte[]));
                }
            }

            try
            {
                this.KeyIvConnectString = (byte[])info.GetValue("iv", typeof(byte[]));
            }
            catch (SerializationException)
            {
                try
                {
                    this.KeyIvConnectString = (byte[])info.GetValue("qw", typeof(byte[]));
                }
                catch (SerializationException)
                {
                    this.KeyIvConnectString = (byte[])info.GetValue("sdg23f", typeof(byte[]));
                }
            }
        }
    }

    /// <summary>
    /// KnownType lets the serializer accept OfmConnectionDetail items behind the IConnectionDetail
    /// interface; items of other implementing types are not known to it and make serialization
    /// fail.
    /// </summary>
    [DataContract]
    [KnownType(typeof(OfmConnectionDetail))]
    public class ConnectionListWrapper
    {
        private IList<IConnectionDetail> connList;

        [DataMember()]
        public IList<IConnectionDetail> ConnList
        {
            get { return connList; }
            set { connList = value; }
        }
    }
}
