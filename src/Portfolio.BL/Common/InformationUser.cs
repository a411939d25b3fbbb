/*
 * Base class for business objects that report results through three message strings (success,
 * notice, exception) instead of throwing. All three start as null. Derived classes set the notice
 * and exception messages through protected setters, while the success message can be set from
 * outside.
 */
using System;

namespace Portfolio.BL.Common
{
    public abstract class InformationUser
    {
        #region Pola

        private String _informationSuccess;
        private String _informationNotice;
        private String _informationException;

        #endregion

        #region Konstruktor

        public InformationUser()
        {
            _informationSuccess = null;
            _informationNotice = null;
            _informationException = null;
        }

        #endregion

        #region Właściwości

        /// <summary>
        /// Informacja o poprawnej operacji
        /// </summary>
        public String InformationSuccess
        {
            get { return _informationSuccess; }
            // Unlike the other two properties, this setter is public, so any caller can overwrite
            // or clear it.
            set { _informationSuccess = value; }
        }

        /// <summary>
        /// Informacja o problemach z operacją
        /// </summary>
        public String InformationNotice
        {
            get { return _informationNotice; }
            protected set { _informationNotice = value; }
        }

        /// <summary>
        /// Informacja o wyjątku
        /// </summary>
        public String InformationException
        {
            get { return _informationException; }
            protected set { _informationException = value; }
        }

        #endregion
    }
}
