/*
 * Builds a SecureString from a byte stream derived from the constructor's GUID, doing the work on
 * a background task started in the constructor. PseudoRandomByteSequenceGenerator produces the
 * stream by hashing the concatenated GUIDs with SHA-256 again and again and yielding every byte of
 * each hash. ExtractText walks that stream with a fixed series of AppendAfterSkip calls. Each call
 * advances by its step count and appends the byte it lands on as a character unless that byte is
 * in its own exclusion list. The string is then sealed read-only, and Text blocks until the task
 * ends, which is the only point where caller and task synchronize.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class TextProvider
    {
        public TextProvider(Guid g)
        {
            // One enumerator, matched by index with sss and tasks; the second GUID is a fixed
            // literal, so the stream depends only on g.
            var ll = new[]
            {
                new PseudoRandomByteSequenceGenerator(g, new Guid(@"00000000-0000-0000-0000-000000000000")).Generate().GetEnumerator()
            };

            // Created before the task starts, so the background work appends into the same
            // instance that Text later returns.
            sss = new SecureString[ll.Length];
            for (var n = 0; n < sss.Length; n++)
            {
                sss[n] = new SecureString();
            }

            tasks = new Task[ll.Length];
            // The constructor returns at once; extraction runs on a thread-pool task and fills
            // sss[0] concurrently.
            tasks[0] = Task.Run(() => ExtractText(sss[0], ll[0]));
        }
        
        public SecureString Text
        {
            // Waits for extraction first, so callers never see a partly built string; later reads
            // skip the wait because tasks is then null.
            get { WaitTasksToComplete(); return sss[0]; }
        }

        /// <summary>
        /// Waits for every task, disposes them, and clears tasks in finally, so waiting and
        /// disposal happen at most once. A faulted task makes WaitAll throw an AggregateException,
        /// which is not caught here and reaches the Text caller after tasks is cleared.
        /// </summary>
        private void WaitTasksToComplete()
        {
            try
            {
                if (tasks != null)
                {
                    Task.WaitAll(tasks);

                    foreach (var t in tasks)
                    {
                        t.Dispose();
                    }
                }
            }
            catch (ArgumentNullException)
            {
                // The array is null.
            }
            catch (ObjectDisposedException)
            {
                // The extracted strings are already consumed.
            }
            finally
            {
                tasks = null;
            }
        }

        /// <summary>
        /// Set to null after the first wait; WaitTasksToComplete treats null as already done.
        /// </summary>
        private Task[] tasks;
        private readonly SecureString[] sss;

        /// <summary>
        /// Each AppendAfterSkipN helper calls MoveNext N times on the shared enumerator, then
        /// appends Current as a character unless it matches that helper's excluded values; an
        /// excluded byte still consumes its steps, so the position advances the same either way.
        /// </summary>
        private void AppendAfterSkip163(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 163; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 104) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip7(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 7; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 8 && rne.Current != 49 && rne.Current != 234 && rne.Current != 17 && rne.Current != 191) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip27(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 27; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 9 && rne.Current != 213 && rne.Current != 43) ss.AppendChar((Char)rne.Current);
        }

        /// <summary>
        /// The only helper that chains: after its single step it always continues with the 163-step
        /// helper, so one call advances 164 bytes and may append up to two characters.
        /// </summary>
        private void AppendAfterSkip1(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 1; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 83) ss.AppendChar((Char)rne.Current);
            AppendAfterSkip163(ss, rne);
        }

        private void AppendAfterSkip8(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 8; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 252 && rne.Current != 167) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip6(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 6; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 180 && rne.Current != 88 && rne.Current != 38 && rne.Current != 227 && rne.Current != 195 && rne.Current != 192 && rne.Current != 187 && rne.Current != 209 && rne.Current != 215 && rne.Current != 200 && rne.Current != 168 && rne.Current != 247 && rne.Current != 21 && rne.Current != 28 && rne.Current != 19 && rne.Current != 182 && rne.Current != 148) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip14(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 14; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 170) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip10(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 10; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 128 && rne.Current != 76 && rne.Current != 108 && rne.Current != 242 && rne.Current != 107 && rne.Current != 141 && rne.Current != 78 && rne.Current != 199) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip11(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 11; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 25 && rne.Current != 121) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip9(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 9; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 112 && rne.Current != 152 && rne.Current != 176 && rne.Current != 198 && rne.Current != 35) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip21(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 21; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 189) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip107(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 107; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 28) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip12(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 12; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 158 && rne.Current != 92 && rne.Current != 43 && rne.Current != 11 && rne.Current != 45) ss.AppendChar((Char)rne.Current);
        }

        private void AppendAfterSkip15(SecureString ss, IEnumerator<Byte> rne)
        {
            for (var skip = 15; skip > 0; skip--)
            {
                rne.MoveNext();
            }

            if (rne.Current != 247 && rne.Current != 6 && rne.Current != 23 && rne.Current != 133 && rne.Current != 208 && rne.Current != 135) ss.AppendChar((Char)rne.Current);
        }

        /// <summary>
        /// The first MoveNext positions the enumerator on the first byte, so the first helper lands
        /// 21 bytes later and each later position is the running sum of step counts; the call order
        /// therefore fixes the output. The using block disposes the enumerator, and MakeReadOnly
        /// afterwards blocks further appends.
        /// </summary>
        private void ExtractText(SecureString ss, IEnumerator<Byte> rne)
        {
            using (rne)
            {
                rne.MoveNext();
                AppendAfterSkip21(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip7(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip14(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip11(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip11(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip27(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip7(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip8(ss, rne);
                AppendAfterSkip107(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip27(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip7(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip1(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip8(ss, rne);
                AppendAfterSkip8(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip7(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip15(ss, rne);
                AppendAfterSkip6(ss, rne);
                AppendAfterSkip27(ss, rne);
                AppendAfterSkip12(ss, rne);
                AppendAfterSkip7(ss, rne);
                AppendAfterSkip9(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip10(ss, rne);
                AppendAfterSkip10(ss, rne);
            }
            ss.MakeReadOnly();
        }

        /// <summary>
        /// The seed is the 16 bytes of the first GUID followed by the 16 bytes of the second;
        /// Generate hashes the seed, then hashes each 32-byte digest again.
        /// </summary>
        private class PseudoRandomByteSequenceGenerator
        {
            public PseudoRandomByteSequenceGenerator(Guid g1, Guid g2)
            {
                byte[] a1 = g1.ToByteArray();
                byte[] a2 = g2.ToByteArray();
                iv = new byte[a1.Length + a2.Length];
                a1.CopyTo(iv, 0);
                a2.CopyTo(iv, a1.Length);
            }

            /// <summary>
            /// The sequence never ends, so callers must stop by count; the same seed always yields
            /// the same bytes, and the SHA256 instance lives as long as the enumerator.
            /// </summary>
            public IEnumerable<Byte> Generate()
            {
                var sha256 = SHA256.Create();
                byte[] hashBytes = iv;
                while (true)
                {
                    hashBytes = sha256.ComputeHash(hashBytes);

                    foreach (var b in hashBytes)
                    {
                        yield return b;
                    }
                }
            }

            /// <summary>
            /// Read only by Generate, as the input of the first hash round.
            /// </summary>
            private readonly byte[] iv;
        }
    }
}
