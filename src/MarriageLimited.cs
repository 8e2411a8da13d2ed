/*
 * Holds a short form of a marriage record as four plain settable properties with no logic or
 * validation.
 */
namespace ChurchCerts
{
    public class MarriageLimited
    {
        #region Declarations
        private int m_ID;
        private string m_gname;
        private string m_bname;
        private string m_registeryearno;

        #endregion

        #region Properties

        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        public string gname
        {
            set { m_gname = value; }
            get { return m_gname; }
        }

        public string bname
        {
            set { m_bname = value; }
            get { return m_bname; }
        }

        /// <summary>
        /// This is one string, whereas Marriage has the integers registeryear and registerno. The
        /// casing registeryearNo is what callers and columns see.
        /// </summary>
        public string registeryearNo
        {
            set { m_registeryearno = value; }
            get { return m_registeryearno; }
        }

        #endregion
    }
}
