/*
 * Lazily created singleton holding fixed code-to-label maps for visibility, publication status and
 * page size. The maps are built once, in the private constructor.
 */
using System.Collections.Generic;

namespace Portfolio.BL.Dictionary
{
    public sealed class CommonDictionary
    {
        #region Prywatne

        private static CommonDictionary _instance;
        private Dictionary<int, string> _statusDictionary;
        private Dictionary<int, string> _activeDictionary;
        private Dictionary<int, string> _pageSizeDictionary;
        #endregion

        #region Konstruktor

        private CommonDictionary()
        {
            // On a new instance the fields are always null, so each of these checks always passes.
            if (_activeDictionary == null)
            {
                _activeDictionary = new Dictionary<int, string>();
                _activeDictionary.Add(0, "Ukryte");
                _activeDictionary.Add(1, "Widoczne");
            }
            if (_statusDictionary == null)
            {
                _statusDictionary = new Dictionary<int, string>();
                _statusDictionary.Add(0, "Nieopublikowane");
                _statusDictionary.Add(1, "Opublikowane");
                _statusDictionary.Add(2, "Archiwalne");

            }
            if (_pageSizeDictionary == null)
            {
                _pageSizeDictionary = new Dictionary<int, string>();
                // The keys 0 to 2 are codes for the sizes, not the sizes themselves. Code 1 maps
                // to the text "15", which callers have to parse to get a number.
                _pageSizeDictionary.Add(0, "10");
                _pageSizeDictionary.Add(1, "15");
                _pageSizeDictionary.Add(2, "20");

            }
        }

        #endregion

        #region Publiczne

        /// <summary>
        /// Instancja singletona CommonDictionary
        /// </summary>
        public static CommonDictionary Instance
        {
            // The first access creates the instance. Later calls return the same object.
            get { return _instance ?? (_instance = new CommonDictionary()); }
        }

        public Dictionary<int, string> GetActiveDictionary()
        {
            // The live dictionary is returned, not a copy, so a caller that changes it changes it
            // for every user of the singleton.
            return _activeDictionary;
        }

        public Dictionary<int, string> GetStatusDictionary()
        {
            return _statusDictionary;
        }

        public Dictionary<int, string> GetPageSizeDictionary()
        {
            return _pageSizeDictionary;
        }

        #endregion
    }
}
