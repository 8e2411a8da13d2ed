/*
 * Holds a short form of a confirmation record as plain settable properties, each bound only to its
 * own field, with no logic.
 */
namespace ChurchCerts
{
    public class ConfirmationLimited
    {
        #region Declarations
        private int m_CID;
        private string m_nameofperson;
        private string m_fathersname;
        private string m_mothersname;
        /// <summary>
        /// confirmedon is text here, unlike the DateTime in ClsConfirmation, so any date format is
        /// kept as given and no date check is made.
        /// </summary>
        private string m_confirmedon;
        #endregion

        #region Properties

        public int CID
        {
            set { m_CID = value; }
            get { return m_CID; }
        }
        
        public string nameofperson
        {
            set { m_nameofperson = value; }
            get { return m_nameofperson; }
        }
        public string fathersname
        {
            set { m_fathersname = value; }
            get { return m_fathersname; }
        }
        public string mothersname
        {
            set { m_mothersname = value; }
            get { return m_mothersname; }
        }

        public string confirmedon
        {
            set { m_confirmedon = value; }
            get { return m_confirmedon; }
        }
        
        #endregion
    }
}
