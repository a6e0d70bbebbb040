using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.GISNetwork
{
#pragma warning disable 0659, 0169, 0109, 1587, 1712, 0436

    /// <summary>
    /// Holds a secret derived from a caller-supplied Guid. A background task builds it, and reading
    /// it always waits for that task to finish first.
    /// </summary>
    class SecretProvider
    {
        /// <summary>
        /// One SecureString per byte source. Each one is filled by its own worker task and is made
        /// read-only once that worker is done.
        /// </summary>
        private readonly System.Security.SecureString[] secretParts;
        /// <summary>
        /// Set to null after the first wait, so later reads skip waiting and disposing.
        /// </summary>
        private System.Threading.Tasks.Task[] workerTasks;

        /// <summary>
        /// Builds the secret by walking one byte stream. Each step skips ahead a fixed number of
        /// bytes and may append the byte it lands on. The order and the number of steps are part of
        /// the result. Adding, removing or swapping any step shifts every later read position and
        /// changes every later character.
        /// </summary>
        private void BuildSecret(System.Security.SecureString secret, System.Collections.Generic.IEnumerator<byte> bytes)
        {
            // The enumerator is owned here and is disposed when the walk ends, even if a step
            // throws.
            using (bytes)
            {
                // Moves onto the first byte, so the first step's skip count is measured from
                // position 0. For example, the 660-byte skip that follows lands on the byte at
                // index 660.
                bytes.MoveNext();
                AppendAfter660(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter60(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter151(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter36(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter421(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter36(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter57(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter250(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter74(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter142(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter435(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter421(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter110(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter2(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter84(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter250(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter36(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter57(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter49(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter74(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter632(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter65(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter129(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter78(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter200(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter87(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter96(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter78(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter84(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter30(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter165(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter10(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter65(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter65(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter78(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter24(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter301(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter90(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter36(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter180(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter230(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter49(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter267(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter9(secret, bytes);
                AppendAfter57(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter87(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter93(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter36(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter11(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter8(secret, bytes);
                AppendAfter93(secret, bytes);
                AppendAfter7B(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter7A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter12(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6B(secret, bytes);
                AppendAfter2(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
                AppendAfter6A(secret, bytes);
            }
            // Runs only after the whole walk succeeds. If a step throws, the string stays writable
            // and the exception surfaces from the task.
            secret.MakeReadOnly();
        }

        /// <summary>
        /// Every AppendAfter step follows the same rule. It calls MoveNext the number of times in
        /// its name, then appends the current byte as a char in U+0000..U+00FF, unless that byte is
        /// in the step's exclusion list. An excluded byte is consumed without being appended, so
        /// the secret's length depends on the stream. The A and B suffixes mark steps with the same
        /// skip but different exclusion lists.
        /// </summary>
        void AppendAfter60(SecureString target, IEnumerator<byte> source)
        {
            // The stream never ends, so MoveNext's result is ignored and never false here.
            for (int i = 60; i > 0; --i) source.MoveNext();
            if (source.Current != 18) target.AppendChar((char)source.Current);
        }

        void AppendAfter96(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 96; i > 0; --i) source.MoveNext();
            if (source.Current != 2) target.AppendChar((char)source.Current);
        }

        void AppendAfter74(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 74; i > 0; --i) source.MoveNext();
            if (source.Current != 180 && source.Current != 255) target.AppendChar((char)source.Current);
        }

        void AppendAfter30(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 30; i > 0; --i) source.MoveNext();
            if (source.Current != 175) target.AppendChar((char)source.Current);
        }

        /// <summary>
        /// Makes two reads: a 165-byte skip, then a 15-byte skip. Together they consume 180 bytes
        /// and append up to two chars.
        /// </summary>
        void AppendAfter165(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 165; i > 0; --i) source.MoveNext();
            if (source.Current != 147) target.AppendChar((char)source.Current);
            AppendAfter15(target,source);
        }

        void AppendAfter15(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 15; i > 0; --i) source.MoveNext();
            if (source.Current != 62) target.AppendChar((char)source.Current);
        }

        void AppendAfter110(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 110; i > 0; --i) source.MoveNext();
            if (source.Current != 97) target.AppendChar((char)source.Current);
        }

        void AppendAfter9(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 9; i > 0; --i) source.MoveNext();
            if (source.Current != 49 && source.Current != 135 && source.Current != 97 && source.Current != 71 && source.Current != 227 && source.Current != 173 && source.Current != 10 && source.Current != 224 && source.Current != 36) target.AppendChar((char)source.Current);
        }

        void AppendAfter660(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 660; i > 0; --i) source.MoveNext();
            if (source.Current != 103) target.AppendChar((char)source.Current);
        }

        void AppendAfter7A(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 7; i > 0; --i) source.MoveNext();
            if (source.Current != 200 && source.Current != 155 && source.Current != 71 && source.Current != 174 && source.Current != 230 && source.Current != 235 && source.Current != 76 && source.Current != 252 && source.Current != 152 && source.Current != 102 && source.Current != 176 && source.Current != 198 && source.Current != 143 && source.Current != 144 && source.Current != 242 && source.Current != 82 && source.Current != 239 && source.Current != 203 && source.Current != 68 && source.Current != 22 && source.Current != 194 && source.Current != 197 && source.Current != 44 && source.Current != 161 && source.Current != 205 && source.Current != 141 && source.Current != 227 && source.Current != 63 && source.Current != 134 && source.Current != 163 && source.Current != 130 && source.Current != 206 && source.Current != 232 && source.Current != 117 && source.Current != 56 && source.Current != 204 && source.Current != 228 && source.Current != 55 && source.Current != 139 && source.Current != 86 && source.Current != 96 && source.Current != 88 && source.Current != 165 && source.Current != 98 && source.Current != 9 && source.Current != 187 && source.Current != 209 && source.Current != 111 && source.Current != 222 && source.Current != 87) target.AppendChar((char)source.Current);
        }

        void AppendAfter8(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 8; i > 0; --i) source.MoveNext();
            if (source.Current != 190 && source.Current != 137 && source.Current != 21 && source.Current != 245 && source.Current != 178 && source.Current != 107 && source.Current != 56 && source.Current != 20 && source.Current != 5 && source.Current != 23 && source.Current != 57 && source.Current != 150 && source.Current != 184 && source.Current != 191 && source.Current != 255 && source.Current != 217 && source.Current != 161 && source.Current != 196 && source.Current != 50 && source.Current != 104 && source.Current != 176 && source.Current != 31 && source.Current != 139 && source.Current != 8 && source.Current != 143 && source.Current != 203 && source.Current != 240 && source.Current != 231 && source.Current != 7 && source.Current != 84 && source.Current != 229 && source.Current != 89 && source.Current != 147 && source.Current != 76 && source.Current != 24 && source.Current != 64) target.AppendChar((char)source.Current);
        }

        void AppendAfter6A(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 6; i > 0; --i) source.MoveNext();
            if (source.Current != 18 && source.Current != 238 && source.Current != 229 && source.Current != 132 && source.Current != 83 && source.Current != 92 && source.Current != 227 && source.Current != 14 && source.Current != 158 && source.Current != 118 && source.Current != 163 && source.Current != 10 && source.Current != 53 && source.Current != 95 && source.Current != 94 && source.Current != 175 && source.Current != 91 && source.Current != 252 && source.Current != 110 && source.Current != 120 && source.Current != 1 && source.Current != 241 && source.Current != 52 && source.Current != 188 && source.Current != 51 && source.Current != 19 && source.Current != 26 && source.Current != 164 && source.Current != 93 && source.Current != 208 && source.Current != 146 && source.Current != 168 && source.Current != 114 && source.Current != 106 && source.Current != 198 && source.Current != 104 && source.Current != 79 && source.Current != 43 && source.Current != 206 && source.Current != 30 && source.Current != 190 && source.Current != 200 && source.Current != 36 && source.Current != 172 && source.Current != 185 && source.Current != 71 && source.Current != 166 && source.Current != 225 && source.Current != 183 && source.Current != 170 && source.Current != 167 && source.Current != 174 && source.Current != 253 && source.Current != 78 && source.Current != 22 && source.Current != 236 && source.Current != 62 && source.Current != 193 && source.Current != 209 && source.Current != 136 && source.Current != 60 && source.Current != 121 && source.Current != 117 && source.Current != 246 && source.Current != 195 && source.Current != 21 && source.Current != 239 && source.Current != 213 && source.Current != 100 && source.Current != 250 && source.Current != 219 && source.Current != 90 && source.Current != 24 && source.Current != 139 && source.Current != 73 && source.Current != 231 && source.Current != 251 && source.Current != 173 && source.Current != 125 && source.Current != 124 && source.Current != 189 && source.Current != 8 && source.Current != 144 && source.Current != 68 && source.Current != 165 && source.Current != 72 && source.Current != 196 && source.Current != 212 && source.Current != 178 && source.Current != 102) target.AppendChar((char)source.Current);
        }

        /// <summary>
        /// Makes two reads: a 151-byte skip, then a 14-byte skip. Together they consume 165 bytes.
        /// </summary>
        void AppendAfter151(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 151; i > 0; --i) source.MoveNext();
            if (source.Current != 106) target.AppendChar((char)source.Current);
            AppendAfter14(target,source);
        }

        void AppendAfter14(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 14; i > 0; --i) source.MoveNext();
            if (source.Current != 104) target.AppendChar((char)source.Current);
        }

        void AppendAfter7B(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 7; i > 0; --i) source.MoveNext();
            if (source.Current != 119) target.AppendChar((char)source.Current);
        }

        void AppendAfter36(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 36; i > 0; --i) source.MoveNext();
            if (source.Current != 101 && source.Current != 79 && source.Current != 104 && source.Current != 52 && source.Current != 58) target.AppendChar((char)source.Current);
        }

        void AppendAfter250(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 250; i > 0; --i) source.MoveNext();
            if (source.Current != 107 && source.Current != 83) target.AppendChar((char)source.Current);
        }

        void AppendAfter93(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 93; i > 0; --i) source.MoveNext();
            if (source.Current != 22 && source.Current != 48) target.AppendChar((char)source.Current);
        }

        void AppendAfter421(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 421; i > 0; --i) source.MoveNext();
            if (source.Current != 244 && source.Current != 248) target.AppendChar((char)source.Current);
        }

        void AppendAfter78(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 78; i > 0; --i) source.MoveNext();
            if (source.Current != 18 && source.Current != 43 && source.Current != 227) target.AppendChar((char)source.Current);
        }

        void AppendAfter2(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 2; i > 0; --i) source.MoveNext();
            if (source.Current != 49) target.AppendChar((char)source.Current);
        }

        void AppendAfter12(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 12; i > 0; --i) source.MoveNext();
            if (source.Current != 25) target.AppendChar((char)source.Current);
        }

        void AppendAfter57(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 57; i > 0; --i) source.MoveNext();
            if (source.Current != 24 && source.Current != 123 && source.Current != 79) target.AppendChar((char)source.Current);
        }

        void AppendAfter49(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 49; i > 0; --i) source.MoveNext();
            if (source.Current != 21 && source.Current != 32) target.AppendChar((char)source.Current);
        }

        void AppendAfter11(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 11; i > 0; --i) source.MoveNext();
            if (source.Current != 59 && source.Current != 93 && source.Current != 255 && source.Current != 106 && source.Current != 235 && source.Current != 183) target.AppendChar((char)source.Current);
        }

        void AppendAfter301(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 301; i > 0; --i) source.MoveNext();
            if (source.Current != 159) target.AppendChar((char)source.Current);
        }

        void AppendAfter129(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 129; i > 0; --i) source.MoveNext();
            if (source.Current != 43) target.AppendChar((char)source.Current);
        }

        void AppendAfter632(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 632; i > 0; --i) source.MoveNext();
            if (source.Current != 225) target.AppendChar((char)source.Current);
        }

        void AppendAfter65(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 65; i > 0; --i) source.MoveNext();
            if (source.Current != 146 && source.Current != 44 && source.Current != 41) target.AppendChar((char)source.Current);
        }

        void AppendAfter435(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 435; i > 0; --i) source.MoveNext();
            if (source.Current != 189) target.AppendChar((char)source.Current);
        }

        void AppendAfter142(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 142; i > 0; --i) source.MoveNext();
            if (source.Current != 118) target.AppendChar((char)source.Current);
        }

        void AppendAfter6B(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 6; i > 0; --i) source.MoveNext();
            if (source.Current != 76 && source.Current != 99 && source.Current != 98 && source.Current != 49) target.AppendChar((char)source.Current);
        }

        void AppendAfter24(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 24; i > 0; --i) source.MoveNext();
            if (source.Current != 143) target.AppendChar((char)source.Current);
        }

        void AppendAfter90(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 90; i > 0; --i) source.MoveNext();
            if (source.Current != 153) target.AppendChar((char)source.Current);
        }

        void AppendAfter230(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 230; i > 0; --i) source.MoveNext();
            if (source.Current != 213) target.AppendChar((char)source.Current);
        }

        void AppendAfter10(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 10; i > 0; --i) source.MoveNext();
            if (source.Current != 16) target.AppendChar((char)source.Current);
        }

        void AppendAfter267(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 267; i > 0; --i) source.MoveNext();
            if (source.Current != 140) target.AppendChar((char)source.Current);
        }

        void AppendAfter180(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 180; i > 0; --i) source.MoveNext();
            if (source.Current != 205) target.AppendChar((char)source.Current);
        }

        void AppendAfter200(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 200; i > 0; --i) source.MoveNext();
            if (source.Current != 183) target.AppendChar((char)source.Current);
        }

        void AppendAfter84(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 84; i > 0; --i) source.MoveNext();
            if (source.Current != 185 && source.Current != 237) target.AppendChar((char)source.Current);
        }

        void AppendAfter87(SecureString target, IEnumerator<byte> source)
        {
            for (int i = 87; i > 0; --i) source.MoveNext();
            if (source.Current != 249 && source.Current != 27) target.AppendChar((char)source.Current);
        }

        /// <summary>
        /// Starts the derivation at once on a thread-pool thread, so construction returns before
        /// the secret exists. Any read must go through Finish.
        /// </summary>
        public SecretProvider(Guid g)
        {
            // Each source is paired with the SecureString at the same index. The array lengths
            // below follow this array.
            var sources = new[] {
                new PseudoRandomByteSequenceGenerator(g, new Guid(0x244d6549, 0xce58, 0x48c3, 0xae, 0x82, 0xd4, 0xe3, 0x88, 0xe3, 0x9f, 0xd7)).Generate().GetEnumerator(),
            };

            secretParts = new SecureString[sources.Length];
            // Each SecureString is written only by its own worker until that worker completes.
            // SecureString is not meant for concurrent use, so it must not be read earlier.
            for(int i = 0; i < secretParts.Length; ++i) secretParts[i] = new SecureString();
            workerTasks = new Task[sources.Length];

            // The lambda captures the arrays rather than copies of them. Both are assigned before
            // the task starts and are never replaced.
            workerTasks[0] = Task.Run(() => BuildSecret(secretParts[0], sources[0]));
        }

        /// <summary>
        /// NoInlining and NoOptimization keep this as a separate, real call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        [System.Runtime.CompilerServices.SpecialName]
        public SecureString GetSecretPart()
        {
            // Blocks until every worker has finished. After that, the part is complete and
            // read-only.
            Finish();

            return (secretParts[6]);
        }

        /// <summary>
        /// Runs BuildPatchList before the read. Finish then runs it again, followed by
        /// ApplyPatches, before waiting.
        /// </summary>
        public SecureString Magic
        {
            get
            {
                NativeModuleInfo.BuildPatchList();

                return GetSecretPart();
            }
        }

        /// <summary>
        /// Produces an endless byte stream that depends only on the two Guids. The same pair always
        /// gives the same bytes.
        /// </summary>
        class PseudoRandomByteSequenceGenerator
        {
            private readonly byte[] iv;

            /// <summary>
            /// Seed layout: g1's 16 bytes, then g2's 16 bytes, for 32 bytes in total. Swapping the
            /// arguments gives a different stream.
            /// </summary>
            public PseudoRandomByteSequenceGenerator(Guid g1, Guid g2)
            {
                byte[] g1Bytes = g1.ToByteArray();
                byte[] g2Bytes = g2.ToByteArray();

                iv = new byte[g1Bytes.Length + g2Bytes.Length];

                g1Bytes.CopyTo(iv, 0);
                g2Bytes.CopyTo(iv, g1Bytes.Length);
            }

            /// <summary>
            /// Lazy iterator. Each enumeration starts again from the seed, and nothing is computed
            /// until MoveNext is called.
            /// </summary>
            public IEnumerable<byte> Generate()
            {
                // Each enumeration gets its own hasher, so separate enumerators do not share
                // state.
                SHA256 hasher = SHA256.Create();
                // The seed array itself is never written, because ComputeHash returns a new array.
                byte[] currentBytes = iv;

                // Chained SHA-256: block n+1 is SHA-256 of block n. Each block yields 32 bytes, so
                // stream index k comes from block k / 32 at offset k % 32. For example, index 660
                // is in block 20, at offset 20.
                while (true)
                {
                    currentBytes = hasher.ComputeHash(currentBytes);

                    foreach (byte c in currentBytes)
                    {
                        yield return c;
                    }
                }
            }
        }

        /// <summary>
        /// NoInlining and NoOptimization keep this as a separate, real call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        private void WaitForWorkers()
        {
            // Runs before the wait, every time, including when the workers have already been
            // awaited.
            NativeModuleInfo.ApplyPatches();

            try
            {
                if (workerTasks != null)
                {
                    // If a worker failed, this throws AggregateException. That exception is not
                    // caught here, but the finally block still clears workerTasks, so later calls
                    // return without waiting.
                    Task.WaitAll(workerTasks);

                    // Disposal is safe only because WaitAll has just confirmed every task is
                    // complete.
                    foreach (var task in workerTasks) task.Dispose();
                }
            }
            catch(ObjectDisposedException) { }
            catch(System.ArgumentNullException) { }
            finally { workerTasks = null; }
        }

        /// <summary>
        /// Order matters: BuildPatchList, then ApplyPatches inside WaitForWorkers, then the wait
        /// itself.
        /// </summary>
        private void Finish() { NativeModuleInfo.BuildPatchList(); WaitForWorkers(); }
    }

#pragma warning restore 0659, 0169, 0109, 1587, 1712

}
