/*
 * Lazily created singleton that maps integer keys to user-facing message texts in three groups:
 * success, notice and exception. Business classes take a text from it in their catch blocks and
 * append the exception message, then store the result in InformationException. The keys are fixed
 * in the constructor: success 1 to 3, notice 1 to 2, and exception 1 to 10. The lookup methods
 * read the dictionaries directly with the indexer and do no checks, so the key a caller passes
 * must already exist in that group.
 */
using System.Collections.Generic;

namespace Portfolio.BL.Dictionary
{
    public sealed class InformationUserDictionary
    {
        #region Prywatne

        /// <summary>
        /// Created on first access through Instance and reused afterwards.
        /// </summary>
        private static InformationUserDictionary _instance;

        private Dictionary<int, string> _informationSuccessDictionary;
        private Dictionary<int, string> _informationNoticeDictionary;
        private Dictionary<int, string> _informationExceptionDictionary;

        #endregion

        #region Konstruktor

        private InformationUserDictionary()
        {
            #region Generowanie słowników informacji o poprawnej operacji

            // The field is always null on a new instance, so this block always runs.
            if (_informationSuccessDictionary == null)
            {
                _informationSuccessDictionary = new Dictionary<int, string>();
                _informationSuccessDictionary.Add(1, "Operacja \"Usuwanie Kategorii\" - została wykonana poprawnie!");
                _informationSuccessDictionary.Add(2, "Operacja \"Edycja Kategorii\" - została wykonana poprawnie!");
                _informationSuccessDictionary.Add(3, "Operacja \"Dodawanie Kategorii\" - została wykonana poprawnie!");
            }

            #endregion

            #region Generowanie słowników informacji o problemach

            if (_informationNoticeDictionary == null)
            {
                _informationNoticeDictionary = new Dictionary<int, string>();
                _informationNoticeDictionary.Add(1, "Operacja \"Usuwanie Kategorii Nadrzędnej\" - została wykonana niepoprawnie! Ponieważ kategoria nadrzędna zawiera kategorie podrzędne!");
                _informationNoticeDictionary.Add(2, "Operacja \"Usuwanie Kategorii\" - została wykonana niepoprawnie! Ponieważ wybrana kategoria zawiera artykuły!");
            }

            #endregion


            #region Generowanie słowników informacji o błędnych operacjach

            // The code shown here uses keys 1, 2 and 3 for load and calculation errors and key 7
            // for reorder and child-count errors.
            if (_informationExceptionDictionary == null)
            {
                _informationExceptionDictionary = new Dictionary<int, string>();
                _informationExceptionDictionary.Add(1, "Błąd podczas ładowania kategorii!");
                _informationExceptionDictionary.Add(2, "Błąd podczas ładowania kategorii do listy rozwijalnej!");
                _informationExceptionDictionary.Add(3, "Błąd podczas obliczania maksymalnej kolejności dla kategorii!");
                _informationExceptionDictionary.Add(4, "Błąd podczas ładowania statusu!");
                _informationExceptionDictionary.Add(5, "Błąd podczas ładowania aktywności!");
                _informationExceptionDictionary.Add(6, "Błąd podczas ładowania numeru strony!");
                _informationExceptionDictionary.Add(7, "Błąd podczas zmiany kolejności!");
                _informationExceptionDictionary.Add(8, "Błąd podczas usuwania zaznaczonych kategorii!");
                _informationExceptionDictionary.Add(9, "Błąd podczas zmiany kategorii!");
                _informationExceptionDictionary.Add(10, "Błąd podczas dodawania kategorii!");
            }

            #endregion
        }

        #endregion

        #region Publiczne

        /// <summary>
        /// Instancja singletona InformationUserDictionary
        /// </summary>
        public static InformationUserDictionary Instance
        {
            // The first call runs the constructor and fills all three dictionaries. Later calls
            // return the cached instance.
            get { return _instance ?? (_instance = new InformationUserDictionary()); }
        }

        public string GetInformationSuccessText(int value)
        {
            return _informationSuccessDictionary[value];
        }

        public string GetInformationNoticeText(int value)
        {
            return _informationNoticeDictionary[value];
        }


        public string GetInformationExceptionText(int value)
        {
            // The indexer throws KeyNotFoundException for a key that is not defined. When called
            // inside a business class's catch block, that exception leaves the catch instead of
            // being recorded.
            return _informationExceptionDictionary[value];
        }

        #endregion
    }
}
