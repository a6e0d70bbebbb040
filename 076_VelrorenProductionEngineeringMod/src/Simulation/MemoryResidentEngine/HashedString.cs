/*
 * Represents a string by the MD5 digest of its UTF-8 bytes, so Equals(HashedValue) and GetHashCode
 * work on the digest rather than on the text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    internal class HashedString
        : HashedValue, IEquatable<HashedValue>
    {
        #region Fields (1) 

        /// <summary>
        /// The 16-byte MD5 digest, fixed at construction.
        /// </summary>
        readonly byte[] hash;

        #endregion Fields 


        #region Constructors (1) 

        /// <summary>
        /// A null string throws ArgumentNullException from Encoding.GetBytes, and the MD5 instance
        /// is disposed once the digest is taken.
        /// </summary>
        public HashedString(string str)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                hash = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(str));
            }
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        public bool Equals(HashedValue other)
        {
            // Null, or any HashedValue that is not a HashedString, compares unequal.
            var o = other as HashedString;
            if (o == null) return false;
            return hash.SequenceEqual(o.hash);
        }

        /// <summary>
        /// Base64 turns the digest into a string so that the string hash can be reused.
        /// </summary>
        public override int GetHashCode()
        {
            string s = Convert.ToBase64String(hash);
            return s.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }
        #endregion Methods 
    }
}
