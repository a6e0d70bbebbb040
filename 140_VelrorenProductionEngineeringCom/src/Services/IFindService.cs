namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>A view in which the find dialog searches text.</summary>
    public interface IFindService
    {
        bool IsInitialized { get; }

        /// <summary>True when the search options (case, word, direction) apply.</summary>
        bool UseOptions { get; }

        void FindNext(string searchText, FindServiceOptions options);
    }

    public class FindServiceOptions
    {
        public FindServiceOptions(bool isRestart, bool isMatchCase, bool isMatchWord, bool isSearchUp)
        {
            IsRestart = isRestart;
            IsMatchCase = isMatchCase;
            IsMatchWord = isMatchWord;
            IsSearchUp = isSearchUp;
        }

        public bool IsRestart { get; }
        public bool IsMatchCase { get; }
        public bool IsMatchWord { get; }
        public bool IsSearchUp { get; }
    }
}
