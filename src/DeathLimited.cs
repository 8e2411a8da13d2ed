/*
 * Holds a short form of a death record as three plain settable properties with no logic.
 */
namespace ChurchCerts
{
    public class DeathLimited
    {
        #region Declarations

        private int m_DID;
        private string m_Deceasedname;
        private string m_registeryearno;

        #endregion

        #region Properties

        public int DID
        {
            set { m_DID = value; }
            get { return m_DID; }
        }

        public string Deceasedname
        {
            set { m_Deceasedname = value; }
            get { return m_Deceasedname; }
        }

        /// <summary>
        /// The property is registeryearNo while its field is m_registeryearno. C# names are
        /// case-sensitive, so code and column lookups must use the property's casing.
        /// </summary>
        public string registeryearNo
        {
            set { m_registeryearno = value; }
            get { return m_registeryearno; }
        }

        #endregion
    }
}
