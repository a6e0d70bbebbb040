/*
 * Derives five secret strings from a single Guid and exposes them as read-only SecureString
 * values. The constructor builds one SHA-256 hash-chain byte stream per string from the given Guid
 * paired with a fixed Guid, and starts one background task per string. Each task walks its stream
 * with a fixed sequence of skip-and-pick steps, appending a picked byte as a character unless that
 * byte is in the step's exclusion list. The first property read blocks until every build task has
 * finished. The same input Guid always yields the same five strings.
 */
namespace Velroren.Production.Engineering.WebApiClient
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Security;
    using global::System.Threading.Tasks;
    using global::System.Text.RegularExpressions;

    /// <summary>
    /// Holds the five derived strings. They are filled in on thread-pool tasks started by the
    /// constructor and handed out only after those tasks are joined.
    /// </summary>
    class ClientStrings
    {

        /// <summary>
        /// One SecureString per derived value, indexed 0 to 4 in the same order as the byte streams
        /// and the build tasks. Each build task is the only writer of its slot.
        /// </summary>
        readonly SecureString[] sss;
        /// <summary>
        /// The pending build tasks. Wtc sets this to null once the tasks have been joined, so a
        /// null value means the strings are complete.
        /// </summary>
        Task[] tasks;


        /// <summary>
        /// Starts the work and returns without waiting for it, so construction is cheap. The cost
        /// of building is paid by whichever property is read first.
        /// </summary>
        public ClientStrings(Guid g)
        {
            // Each enumerator reads an endless stream seeded by the 32 bytes of g followed by one
            // fixed Guid. The same g gives five different streams, and a different g changes all
            // five. Every enumerator is created here, but each one has its own state and is later
            // used by a single task only.
            var rnes = new[]
            {

                new PseudoRandomByteSequenceGenerator(g, new Guid("5DE61558-4769-4E33-BF5A-3CE0ED4B471A")).Generate().GetEnumerator(),
                new PseudoRandomByteSequenceGenerator(g, new Guid("7A12C3C0-2AEA-48D5-AD09-5340159B5E72")).Generate().GetEnumerator(),
                new PseudoRandomByteSequenceGenerator(g, new Guid("B366A5E2-4642-4D52-98F9-52C36574586B")).Generate().GetEnumerator(),
                new PseudoRandomByteSequenceGenerator(g, new Guid("41F4CDBD-77C5-4309-99F3-7C8805B30C06")).Generate().GetEnumerator(),
                new PseudoRandomByteSequenceGenerator(g, new Guid("778F3EBF-3FB0-4BA0-AA57-B86B9082ACC7")).Generate().GetEnumerator()

};

            // Sized from rnes so that the slot count, stream count and task count stay equal. A
            // sixth stream would also need a matching task and property.
            sss = new SecureString[rnes.Length];
            for (int r = 0; r < sss.Length; r++)
            {
                // Every slot gets its own empty instance before any task starts, so each builder
                // appends into a string that already exists and no slot is ever null.
                sss[r] = new SecureString();
            }

            tasks = new Task[rnes.Length];

            // Each lambda captures the shared arrays but uses only its own index. Because no
            // stream or SecureString is touched by two tasks, the five builds can run in parallel
            // without locking.
            tasks[0] = Task.Run(() => { BuildAnna(sss[0], rnes[0]); });
            tasks[1] = Task.Run(() => { BuildBoris(sss[1], rnes[1]); });
            tasks[2] = Task.Run(() => { BuildVasily(sss[2], rnes[2]); });
            tasks[3] = Task.Run(() => { BuildGregory(sss[3], rnes[3]); });
            tasks[4] = Task.Run(() => { BuildDimitry(sss[4], rnes[4]); });


        }



        /// <summary>
        /// Joins the build tasks once. WaitAll blocks until all five have finished. The tasks are
        /// then disposed, and the finally block clears the field, so later calls return at once. If
        /// a build task faulted, WaitAll throws an AggregateException that none of the catch
        /// clauses handle, so it reaches the first caller. The field is still cleared, so later
        /// callers do not wait again.
        /// </summary>
        private void Wtc()
        {

            try
            {
                // Becomes false after the first completed call, which turns every later property
                // read into a plain array lookup.
                if (tasks != null)
                {
                    // Waits for all five tasks and not only for the one behind the requested
                    // property. Any property read therefore guarantees that every slot is finished
                    // and made read-only.
                    Task.WaitAll(tasks);

                    foreach (var task in tasks)
                    {
                        // Disposing a Task is only permitted once it has completed. WaitAll
                        // returning normally guarantees that here.
                        task.Dispose();
                    }
                }
            }
            catch (ArgumentNullException) // task list was null
            {

            }
            catch (ObjectDisposedException) //task list has already been disposed
            {

            }
            finally
            {
                // Runs whether the wait succeeded or threw, so the tasks are never waited on or
                // disposed a second time.
                tasks = null;
            }

        }




        /// <summary>
        /// Every getter runs Wtc first, so reading any property blocks until all builds are done.
        /// The same SecureString instance is returned on every read, so a caller that disposes it
        /// leaves every later reader with a disposed object.
        /// </summary>
        public SecureString Anna
        {
            get
            {
                Wtc();
                // Slot 0 is filled by BuildAnna from the first stream.
                return sss[0];
            }
        }

        public SecureString Boris
        {
            get
            {
                Wtc();
                // Slot 1 is filled by BuildBoris from the second stream.
                return sss[1];
            }
        }

        public SecureString Vasily
        {
            get
            {
                Wtc();
                // Slot 2 is filled by BuildVasily from the third stream.
                return sss[2];
            }
        }

        public SecureString Gregory
        {
            get
            {
                Wtc();
                // Slot 3 is filled by BuildGregory from the fourth stream.
                return sss[3];
            }
        }

        public SecureString Dimitry
        {
            get
            {
                Wtc();
                // Slot 4 is filled by BuildDimitry from the fifth stream.
                return sss[4];
            }
        }



        /// <summary>
        /// Builds slot 0 from a fixed list of steps. Each PickAfterN call moves N bytes further
        /// along the stream and may append that byte. The character count is therefore at most the
        /// number of steps, and it is smaller whenever a picked byte falls in that step's exclusion
        /// list.
        /// </summary>
        void BuildAnna(SecureString ss, IEnumerator<byte> rne)
        {
            // Disposing the enumerator ends the iterator once the last step is done. The stream is
            // endless, so nothing else would stop it.
            using (rne)
            {
                // Positions the enumerator on stream byte 0. Without this call Current is
                // undefined, and every later position would be off by one.
                rne.MoveNext();
// Worked positions: this step reads byte 8. The next three 6-steps read bytes 14, 20 and 26. The
// 92-step then reads byte 118, which is offset 22 of the fourth 32-byte hash block, because 118 /
// 32 = 3 remainder 22.
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter92(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter246(ss, rne);
PickAfter11(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter246(ss, rne);
PickAfter11(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter145(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter136(ss, rne);
PickAfter9(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter20(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter136(ss, rne);
PickAfter9(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter145(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter257(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter52(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter117(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter9(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter92(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter117(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter9Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter153(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter8(ss, rne);
PickAfter367(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter6(ss, rne);
PickAfter104(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter117(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter39(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter153(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter8(ss, rne);
PickAfter45(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter28(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
}
// Runs after the enumerator is disposed and freezes the value, so callers can read it but cannot
// append to it.
ss.MakeReadOnly();
}

        /// <summary>
        /// Builds slot 1 the same way as BuildAnna, but with its own stream and its own step list.
        /// </summary>
        void BuildBoris(SecureString ss, IEnumerator<byte> rne)
        {
            using (rne)
            {
                // Places the enumerator on byte 0, so the positions reached below are measured
                // from the start of the stream.
                rne.MoveNext();
// Reads byte 260, offset 4 of the ninth hash block, because 260 = 8 × 32 + 4. The following 8-step
// reads byte 268.
PickAfter260(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter168(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter119(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter97(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter74(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter14(ss, rne);
PickAfter10(ss, rne);
PickAfter129(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter13(ss, rne);
PickAfter84(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter41(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter147(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter14(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
// The smallest skip in the step set. It reads the byte two positions on, and only byte value 80 is
// excluded there.
PickAfter2(ss, rne);
PickAfter371(ss, rne);
PickAfter8(ss, rne);
PickAfter14(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter24(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter24(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
// One of the longest jumps. Roughly 21 hash blocks are computed and passed over to reach a single
// byte, so steps like this dominate the build time.
PickAfter683(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter14(ss, rne);
PickAfter192(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter24(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter41(ss, rne);
PickAfter13(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter74(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter14(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter54(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter8(ss, rne);
PickAfter2(ss, rne);
PickAfter186(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter24(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter9(ss, rne);
PickAfter68(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter135(ss, rne);
PickAfter12(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter10(ss, rne);
PickAfter14(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter6Alt(ss, rne);
}
// Freezes slot 1. Wtc only returns after this has run in every task, so readers never see a string
// that is still changing.
ss.MakeReadOnly();
}

        /// <summary>
        /// Builds slot 2 from the third stream with its own step list.
        /// </summary>
        void BuildVasily(SecureString ss, IEnumerator<byte> rne)
        {
            using (rne)
            {
                // Moves onto byte 0 of the third stream before the first skip.
                rne.MoveNext();
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter64(ss, rne);
PickAfter8(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter90(ss, rne);
PickAfter15(ss, rne);
PickAfter12(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter29(ss, rne);
PickAfter13(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter58(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter14(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter199(ss, rne);
PickAfter20(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter12(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter58(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter13(ss, rne);
PickAfter49(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter268(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter17(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
// PickAfter829 is a chained step. It reads the byte 829 positions on, then at once performs
// PickAfter16. One call therefore moves 845 positions and can append up to two characters.
PickAfter829(ss, rne);
PickAfter17(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter14(ss, rne);
PickAfter8(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter29(ss, rne);
PickAfter13(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter12(ss, rne);
PickAfter174(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter11(ss, rne);
PickAfter12(ss, rne);
PickAfter7(ss, rne);
PickAfter14(ss, rne);
PickAfter17(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter219(ss, rne);
PickAfter15(ss, rne);
PickAfter11(ss, rne);
PickAfter14(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter105(ss, rne);
PickAfter12(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter117(ss, rne);
PickAfter8(ss, rne);
PickAfter17(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter14(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter417(ss, rne);
PickAfter10(ss, rne);
PickAfter13(ss, rne);
PickAfter12(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter13(ss, rne);
PickAfter7(ss, rne);
PickAfter72(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter12(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter12(ss, rne);
PickAfter10Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter12(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8Alt(ss, rne);
}
// Makes slot 2 read-only once its stream is disposed.
ss.MakeReadOnly();
}

        /// <summary>
        /// Builds slot 3 from the fourth stream.
        /// </summary>
        void BuildGregory(SecureString ss, IEnumerator<byte> rne)
        {
            using (rne)
            {
                // Moves onto byte 0 of the fourth stream.
                rne.MoveNext();
PickAfter10(ss, rne);
PickAfter42(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter15(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter6Alt(ss, rne);
// A long single pick, 681 bytes past the previous position, where only byte value 210 is excluded.
PickAfter681(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter67(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
// A chained step. PickAfter392 appends from the byte 392 positions on and then runs PickAfter18.
// Together they move 410 positions and can append two characters.
PickAfter392(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter7Alt(ss, rne);
// PickAfter4 reads the byte four positions on, and only value 178 is excluded there.
PickAfter4(ss, rne);
PickAfter118(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter250(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter73(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter10(ss, rne);
PickAfter229(ss, rne);
PickAfter10(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter42(ss, rne);
PickAfter7(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter301(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter87(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter168(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter229(ss, rne);
PickAfter10(ss, rne);
PickAfter11(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
// PickAfter5 reads the byte five positions on, and only value 107 is excluded there.
PickAfter5(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter67(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter118(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter22(ss, rne);
PickAfter14(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter197(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter11(ss, rne);
}
// Makes slot 3 read-only.
ss.MakeReadOnly();
}

        /// <summary>
        /// Builds slot 4 from the fifth stream.
        /// </summary>
        void BuildDimitry(SecureString ss, IEnumerator<byte> rne)
        {
            using (rne)
            {
                // Moves onto byte 0 of the fifth stream.
                rne.MoveNext();
// Reads byte 182, which is offset 22 of the sixth hash block, because 182 = 5 × 32 + 22.
PickAfter182(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter85(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter9(ss, rne);
PickAfter85(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter9(ss, rne);
PickAfter127(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter85(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter8(ss, rne);
PickAfter106(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter29(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter49(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter91(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter9(ss, rne);
PickAfter7(ss, rne);
PickAfter134(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter10(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter91(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter352(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter49(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter7(ss, rne);
PickAfter91(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter106(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
PickAfter29(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter6Alt(ss, rne);
PickAfter10(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter29(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter67(ss, rne);
PickAfter11(ss, rne);
PickAfter7Alt(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter8(ss, rne);
PickAfter352(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8Alt(ss, rne);
PickAfter7(ss, rne);
// A chained step. PickAfter11Alt checks the byte 11 positions on, then runs PickAfter399. The call
// moves 410 positions in all and can add up to two characters.
PickAfter11Alt(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
// The longest single skip in this builder: 473 positions past the previous one, where only byte
// value 7 is excluded.
PickAfter473(ss, rne);
PickAfter15(ss, rne);
PickAfter11(ss, rne);
PickAfter13(ss, rne);
PickAfter6(ss, rne);
PickAfter7(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter29(ss, rne);
PickAfter8(ss, rne);
PickAfter6(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter9(ss, rne);
PickAfter6(ss, rne);
PickAfter191(ss, rne);
PickAfter7(ss, rne);
PickAfter6(ss, rne);
PickAfter9(ss, rne);
PickAfter11(ss, rne);
PickAfter7(ss, rne);
PickAfter10(ss, rne);
}
// Makes slot 4 read-only.
ss.MakeReadOnly();
}



        /// <summary>
        /// Moves the enumerator count bytes forward. For count ≤ 0 the loop does not run, so
        /// Current stays on the byte already read.
        /// </summary>
        static void Advance(IEnumerator<byte> rne, int count)
        {
            for (int step = count; step > 0; step--)
            {
                // The return value of MoveNext is ignored. Generate never ends, so there is always
                // a next byte.
                rne.MoveNext();
            }
        }

        /// <summary>
        /// Appends current as one character unless it appears in excluded. With an empty list it
        /// always appends. The params array is allocated anew on every call, and the lookup is a
        /// linear scan.
        /// </summary>
        static void AppendUnless(SecureString ss, byte current, params byte[] excluded)
        {
            // IndexOf returns -1 when the value is absent. Any non-negative index means the byte
            // is on the list and is dropped.
            if (Array.IndexOf(excluded, current) < 0)
            {
                // The cast maps byte 0 to 255 onto characters U+0000 to U+00FF. Each kept byte
                // becomes exactly one UTF-16 character.
                ss.AppendChar((char)current);
            }
        }

        /// <summary>
        /// Shows the pattern every PickAfter method follows: skip a fixed count, then test the byte
        /// now current against that method's own exclusion set. Here the count is 153 and values 10
        /// and 79 are dropped. For example, if the byte reached were 79, the string would grow by
        /// nothing while the position still moves by 153.
        /// </summary>
        void PickAfter153(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 153);
            AppendUnless(ss, rne.Current, 10, 79);
        }

        void PickAfter250(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 250);
            AppendUnless(ss, rne.Current, 89);
        }

        void PickAfter41(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 41);
            AppendUnless(ss, rne.Current, 53, 168);
        }

        void PickAfter186(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 186);
            AppendUnless(ss, rne.Current, 195);
        }

        void PickAfter301(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 301);
            AppendUnless(ss, rne.Current, 73);
        }

        /// <summary>
        /// Skips the same 6 bytes as PickAfter6 but tests against a different 13-value exclusion
        /// set. Swapping one method for the other keeps the positions the same but changes which
        /// bytes are kept.
        /// </summary>
        void PickAfter6Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 6);
            AppendUnless(ss, rne.Current, 125, 250, 100, 11, 109, 90, 37, 180, 12, 75, 170, 194, 243);
        }

        void PickAfter10Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 10);
            AppendUnless(ss, rne.Current, 222);
        }

        /// <summary>
        /// Skips 8 bytes. Its exclusion set is large, so a large share of byte values reached
        /// through this step add no character.
        /// </summary>
        void PickAfter8(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 8);
            AppendUnless(ss, rne.Current,
                62, 178, 183, 227, 83, 26, 53, 209, 150, 19, 210, 64, 1, 8, 138, 181, 22, 30, 153, 163,
                151, 155, 15, 97, 9, 104, 240, 201, 13, 176, 78, 220, 173, 212, 224, 145, 158, 136, 96, 27,
                72, 147, 60, 17, 160, 140, 61, 141, 10, 121, 171, 125, 40, 214, 248, 148, 179, 162, 231, 65,
                127, 139, 43, 14, 190, 242, 16, 114, 129, 69, 67, 204, 107);
        }

        void PickAfter73(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 73);
            AppendUnless(ss, rne.Current, 215);
        }

        /// <summary>
        /// Same distance as PickAfter8, but only five values are excluded, so far more bytes are
        /// kept.
        /// </summary>
        void PickAfter8Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 8);
            AppendUnless(ss, rne.Current, 71, 238, 55, 115, 49);
        }

        void PickAfter117(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 117);
            AppendUnless(ss, rne.Current, 129, 78, 53, 226);
        }

        void PickAfter136(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 136);
            AppendUnless(ss, rne.Current, 142, 83);
        }

        void PickAfter7Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 7);
            AppendUnless(ss, rne.Current, 235, 19, 116, 251, 56);
        }

        void PickAfter127(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 127);
            AppendUnless(ss, rne.Current, 207);
        }

        void PickAfter91(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 91);
            AppendUnless(ss, rne.Current, 91, 157, 41);
        }

        /// <summary>
        /// Appends from 11 bytes ahead unless the byte is 9, then continues with PickAfter399. The
        /// second pick is taken whether or not the first byte was kept.
        /// </summary>
        void PickAfter11Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 11);
            AppendUnless(ss, rne.Current, 9);
            // The chain is the only call site of PickAfter399 in this class, so changing that
            // method affects only the chained step.
            PickAfter399(ss, rne);
        }

        void PickAfter367(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 367);
            AppendUnless(ss, rne.Current, 39);
        }

        void PickAfter268(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 268);
            AppendUnless(ss, rne.Current, 247);
        }

        void PickAfter28(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 28);
            AppendUnless(ss, rne.Current, 226);
        }

        void PickAfter17(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 17);
            AppendUnless(ss, rne.Current, 252, 79, 27, 130);
        }

        void PickAfter197(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 197);
            AppendUnless(ss, rne.Current, 119);
        }

        void PickAfter72(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 72);
            AppendUnless(ss, rne.Current, 92);
        }

        /// <summary>
        /// Called only from PickAfter829. It reads 16 bytes further on and drops only value 62.
        /// </summary>
        void PickAfter16(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 16);
            AppendUnless(ss, rne.Current, 62);
        }

        void PickAfter147(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 147);
            AppendUnless(ss, rne.Current, 178);
        }

        void PickAfter119(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 119);
            AppendUnless(ss, rne.Current, 219);
        }

        /// <summary>
        /// The largest skip in the class. At 829 bytes, about 26 SHA-256 blocks are computed before
        /// a byte is read, and the chained PickAfter16 follows.
        /// </summary>
        void PickAfter829(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 829);
            AppendUnless(ss, rne.Current, 143);
            // Runs after the first byte has been appended or dropped, so the second pick always
            // starts from position +829.
            PickAfter16(ss, rne);
        }

        void PickAfter417(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 417);
            AppendUnless(ss, rne.Current, 27);
        }

        void PickAfter64(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 64);
            AppendUnless(ss, rne.Current, 148);
        }

        void PickAfter145(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 145);
            AppendUnless(ss, rne.Current, 189, 20);
        }

        void PickAfter29(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 29);
            AppendUnless(ss, rne.Current, 84, 46, 189, 248, 157, 54);
        }

        /// <summary>
        /// Skips 12 bytes and drops any of 20 listed values.
        /// </summary>
        void PickAfter12(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 12);
            AppendUnless(ss, rne.Current,
                116, 141, 169, 2, 250, 186, 138, 253, 123, 58, 238, 44, 27, 93, 10, 91, 228, 87, 112, 226);
        }

        void PickAfter681(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 681);
            AppendUnless(ss, rne.Current, 210);
        }

        void PickAfter90(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 90);
            AppendUnless(ss, rne.Current, 129);
        }

        void PickAfter54(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 54);
            AppendUnless(ss, rne.Current, 13);
        }

        /// <summary>
        /// Skips 7 bytes. Its exclusion set has 87 entries, so about a third of byte values are
        /// rejected at this distance.
        /// </summary>
        void PickAfter7(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 7);
            AppendUnless(ss, rne.Current,
                57, 212, 104, 141, 69, 151, 238, 159, 63, 202, 196, 129, 28, 152, 244, 110, 221, 203, 194, 87,
                32, 208, 71, 14, 189, 8, 217, 165, 55, 222, 31, 124, 30, 79, 156, 131, 22, 60, 21, 89,
                237, 0, 38, 43, 180, 239, 207, 174, 214, 199, 106, 176, 20, 76, 204, 37, 247, 27, 4, 187,
                24, 184, 59, 35, 10, 241, 6, 83, 249, 172, 90, 234, 179, 65, 111, 67, 232, 100, 86, 101,
                206, 96, 149, 33, 130, 49, 74);
        }

        void PickAfter352(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 352);
            AppendUnless(ss, rne.Current, 67, 105);
        }

        void PickAfter20(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 20);
            AppendUnless(ss, rne.Current, 64, 215);
        }

        void PickAfter106(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 106);
            AppendUnless(ss, rne.Current, 208, 165);
        }

        void PickAfter229(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 229);
            AppendUnless(ss, rne.Current, 247, 64);
        }

        void PickAfter246(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 246);
            AppendUnless(ss, rne.Current, 244, 80);
        }

        void PickAfter219(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 219);
            AppendUnless(ss, rne.Current, 158);
        }

        void PickAfter68(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 68);
            AppendUnless(ss, rne.Current, 67);
        }

        void PickAfter42(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 42);
            AppendUnless(ss, rne.Current, 87, 152);
        }

        void PickAfter134(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 134);
            AppendUnless(ss, rne.Current, 193);
        }

        /// <summary>
        /// Reads two bytes ahead and drops only value 80.
        /// </summary>
        void PickAfter2(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 2);
            AppendUnless(ss, rne.Current, 80);
        }

        /// <summary>
        /// Called only from PickAfter11Alt. It reads 399 bytes further on and drops only value 222.
        /// </summary>
        void PickAfter399(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 399);
            AppendUnless(ss, rne.Current, 222);
        }

        void PickAfter74(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 74);
            AppendUnless(ss, rne.Current, 37, 193);
        }

        void PickAfter135(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 135);
            AppendUnless(ss, rne.Current, 233);
        }

        /// <summary>
        /// Appends from 392 bytes ahead unless the byte is 195, then runs PickAfter18, the only
        /// caller of that method.
        /// </summary>
        void PickAfter392(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 392);
            AppendUnless(ss, rne.Current, 195);
            PickAfter18(ss, rne);
        }

        void PickAfter182(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 182);
            AppendUnless(ss, rne.Current, 34);
        }

        /// <summary>
        /// Called only from PickAfter174. It reads 25 bytes further on and drops only value 214.
        /// </summary>
        void PickAfter25(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 25);
            AppendUnless(ss, rne.Current, 214);
        }

        void PickAfter22(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 22);
            AppendUnless(ss, rne.Current, 201);
        }

        /// <summary>
        /// Skips 14 bytes and drops any of 17 listed values.
        /// </summary>
        void PickAfter14(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 14);
            AppendUnless(ss, rne.Current,
                228, 226, 41, 161, 209, 131, 14, 178, 230, 61, 163, 19, 98, 186, 62, 71, 40);
        }

        void PickAfter191(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 191);
            AppendUnless(ss, rne.Current, 73);
        }

        void PickAfter49(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 49);
            AppendUnless(ss, rne.Current, 30, 68, 123);
        }

        void PickAfter5(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 5);
            AppendUnless(ss, rne.Current, 107);
        }

        /// <summary>
        /// Skips 10 bytes against a 52-value exclusion set. PickAfter10Alt covers the same distance
        /// but excludes only 222.
        /// </summary>
        void PickAfter10(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 10);
            AppendUnless(ss, rne.Current,
                89, 231, 136, 129, 30, 254, 38, 185, 228, 147, 167, 55, 223, 221, 237, 119, 135, 6, 225, 43,
                146, 16, 124, 48, 90, 94, 18, 91, 164, 143, 192, 100, 33, 12, 175, 217, 128, 187, 87, 9,
                57, 127, 54, 181, 25, 184, 19, 42, 14, 120, 80, 215);
        }

        void PickAfter473(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 473);
            AppendUnless(ss, rne.Current, 7);
        }

        void PickAfter92(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 92);
            AppendUnless(ss, rne.Current, 244, 193);
        }

        void PickAfter683(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 683);
            AppendUnless(ss, rne.Current, 165);
        }

        void PickAfter58(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 58);
            AppendUnless(ss, rne.Current, 118, 216);
        }

        void PickAfter105(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 105);
            AppendUnless(ss, rne.Current, 62);
        }

        void PickAfter52(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 52);
            AppendUnless(ss, rne.Current, 161);
        }

        /// <summary>
        /// The most frequently used step. Its exclusion set has 127 entries, about half of all byte
        /// values, so many 6-byte steps add nothing to the string.
        /// </summary>
        void PickAfter6(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 6);
            AppendUnless(ss, rne.Current,
                139, 224, 183, 14, 234, 98, 166, 38, 173, 197, 93, 208, 53, 126, 227, 150, 113, 239, 198, 87,
                42, 20, 107, 199, 217, 79, 164, 70, 117, 135, 137, 204, 249, 185, 16, 8, 145, 229, 222, 149,
                127, 241, 47, 43, 209, 115, 7, 123, 213, 65, 216, 73, 106, 195, 205, 66, 88, 162, 114, 101,
                232, 225, 131, 128, 76, 193, 175, 28, 18, 39, 82, 62, 35, 74, 187, 85, 17, 228, 240, 196,
                81, 165, 159, 1, 191, 157, 220, 206, 192, 61, 233, 163, 255, 120, 86, 230, 83, 235, 0, 19,
                97, 99, 9, 67, 23, 13, 144, 203, 45, 51, 122, 171, 151, 21, 64, 25, 84, 231, 158, 56,
                215, 154, 129, 186, 33, 169, 59);
        }

        void PickAfter168(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 168);
            AppendUnless(ss, rne.Current, 14, 80);
        }

        void PickAfter97(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 97);
            AppendUnless(ss, rne.Current, 177);
        }

        /// <summary>
        /// Appends from 174 bytes ahead unless the byte is 128, then runs PickAfter25, moving 199
        /// positions in all.
        /// </summary>
        void PickAfter174(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 174);
            AppendUnless(ss, rne.Current, 128);
            PickAfter25(ss, rne);
        }

        /// <summary>
        /// Skips 9 bytes and drops any of 39 listed values. PickAfter9Alt covers the same distance
        /// but excludes only 225.
        /// </summary>
        void PickAfter9(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 9);
            AppendUnless(ss, rne.Current,
                56, 1, 150, 153, 33, 160, 255, 196, 241, 167, 158, 108, 171, 170, 20, 109, 210, 44, 113, 64,
                254, 133, 82, 76, 139, 222, 252, 199, 148, 69, 95, 211, 35, 174, 248, 200, 249, 142, 128);
        }

        void PickAfter371(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 371);
            AppendUnless(ss, rne.Current, 43);
        }

        /// <summary>
        /// Skips 11 bytes and drops any of 29 listed values. PickAfter11Alt also chains a further
        /// pick.
        /// </summary>
        void PickAfter11(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 11);
            AppendUnless(ss, rne.Current,
                182, 249, 215, 198, 88, 30, 162, 70, 42, 56, 64, 129, 48, 243, 254, 251, 171, 144, 89, 233,
                239, 6, 25, 11, 142, 172, 78, 122, 20);
        }

        void PickAfter39(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 39);
            AppendUnless(ss, rne.Current, 99);
        }

        void PickAfter15(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 15);
            AppendUnless(ss, rne.Current, 82, 166, 129, 243);
        }

        void PickAfter257(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 257);
            AppendUnless(ss, rne.Current, 225);
        }

        void PickAfter4(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 4);
            AppendUnless(ss, rne.Current, 178);
        }

        void PickAfter67(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 67);
            AppendUnless(ss, rne.Current, 47, 64, 166);
        }

        void PickAfter24(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 24);
            AppendUnless(ss, rne.Current, 117, 183, 12, 108);
        }

        void PickAfter85(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 85);
            AppendUnless(ss, rne.Current, 170, 81, 241);
        }

        void PickAfter87(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 87);
            AppendUnless(ss, rne.Current, 136);
        }

        void PickAfter260(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 260);
            AppendUnless(ss, rne.Current, 6);
        }

        void PickAfter129(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 129);
            AppendUnless(ss, rne.Current, 92);
        }

        void PickAfter45(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 45);
            AppendUnless(ss, rne.Current, 66);
        }

        void PickAfter9Alt(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 9);
            AppendUnless(ss, rne.Current, 225);
        }

        /// <summary>
        /// Skips 13 bytes and drops any of 12 listed values.
        /// </summary>
        void PickAfter13(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 13);
            AppendUnless(ss, rne.Current, 136, 173, 249, 232, 33, 71, 240, 107, 255, 67, 60, 250);
        }

        void PickAfter118(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 118);
            AppendUnless(ss, rne.Current, 3, 249);
        }

        void PickAfter84(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 84);
            AppendUnless(ss, rne.Current, 28);
        }

        void PickAfter192(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 192);
            AppendUnless(ss, rne.Current, 118);
        }

        void PickAfter104(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 104);
            AppendUnless(ss, rne.Current, 88);
        }

        /// <summary>
        /// Called only from PickAfter392. It reads 18 bytes further on and drops only value 221.
        /// </summary>
        void PickAfter18(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 18);
            AppendUnless(ss, rne.Current, 221);
        }

        void PickAfter199(SecureString ss, IEnumerator<byte> rne)
        {
            Advance(rne, 199);
            AppendUnless(ss, rne.Current, 203);
        }





        /// <summary>
        /// Produces a deterministic, endless byte stream from two Guids. The same pair always gives
        /// the same bytes, which is what makes the derived strings reproducible.
        /// </summary>
        class PseudoRandomByteSequenceGenerator
        {

            /// <summary>
            /// The 32-byte seed: the first Guid's bytes at offsets 0 to 15, followed by the second
            /// Guid's bytes at 16 to 31. Order matters, because swapping g1 and g2 gives a
            /// different stream.
            /// </summary>
            readonly byte[] iv;


            public PseudoRandomByteSequenceGenerator(Guid g1, Guid g2)
            {
                // ToByteArray returns 16 bytes in the Guid's own byte layout, which is not the
                // same as the byte order of its hex text form.
                var bytes1 = g1.ToByteArray();
                var bytes2 = g2.ToByteArray();

                // Holds both Guids: 16 + 16 = 32 bytes.
                iv = new byte[bytes1.Length + bytes2.Length];

                bytes1.CopyTo(iv, 0);
                bytes2.CopyTo(iv, bytes1.Length);

            }

            /// <summary>
            /// An iterator. No code runs until the first MoveNext, and each enumerator obtained
            /// from it starts again from the seed with its own hash instance. Stream byte i comes
            /// from hash number i / 32 + 1 at offset i % 32.
            /// </summary>
            public IEnumerable<byte> Generate()
            {

                // Created once per enumerator and never shared, so the parallel build tasks do not
                // use one hash object concurrently.
                var hasher = global::System.Security.Cryptography.SHA256.Create();

                // The first ComputeHash hashes the seed itself, so block 1 is SHA-256 of the 32
                // seed bytes.
                var currentBytes = iv;


                // The loop never exits. Callers must stop on their own, as the builders do by
                // disposing the enumerator.
                while (true)
                {
                    // Each block is the hash of the block before it. Reaching byte n therefore
                    // means computing every block up to n / 32, with no way to jump ahead.
                    currentBytes = hasher.ComputeHash(currentBytes);
                    foreach (var currentByte in currentBytes)
                    {
                        // Yields the 32 bytes of the current block in order before the next hash
                        // is computed.
                        yield return currentByte;
                    }
                }

            }

        }
    }
}
