/*
 * Collects keyword objects and turns them into multi-line keyword text. Each entry renders its own
 * line through ToKeyword, and ToKeywords joins those lines with KeywordConstants.NewLine in
 * insertion order. Every access to the internal list takes a lock on it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class MainCodeCollection : IEnumerable<MainCodeKeyword>
    {
        private readonly List<MainCodeKeyword> mainCodes = new List<MainCodeKeyword>();

        /// <summary>
        /// A null keyword is silently ignored, so callers can pass results that may be null without
        /// checking.
        /// </summary>
        public void Add(MainCodeKeyword mainCode)
        {
            if (mainCode == null)
                return;

            lock (mainCodes)
                mainCodes.Add(mainCode);
        }

        /// <summary>
        /// Entries are added as given, so null items inside the sequence are not filtered as in the
        /// single-item Add. A null sequence makes AddRange throw ArgumentNullException.
        /// </summary>
        public void Add(IEnumerable<MainCodeKeyword> mainCodeList)
        {
            lock (mainCodes)
                mainCodes.AddRange(mainCodeList);
        }

        public IEnumerator<MainCodeKeyword> GetEnumerator()
        {
            lock (mainCodes)
                return mainCodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each keyword becomes one line, joined by NewLine in insertion order, and an empty
        /// collection returns an empty string. For two entries A and B the result is A's text,
        /// NewLine, then B's text. The lock keeps an Add from changing the list during the join.
        /// </summary>
        internal string ToKeywords()
        {
            lock (mainCodes)
                return string.Join(KeywordConstants.NewLine, mainCodes.Select(x => x.ToKeyword()));
        }
    }
}
