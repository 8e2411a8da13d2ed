/*
 * Carries one confirmation record as plain settable properties, each bound only to its own private
 * field, with no validation or derived values. Until set, strings are null, CID is zero, the three
 * DateTime fields are DateTime.MinValue and isdeleted is false.
 */
using System;

namespace ChurchCerts
{
    public class ClsConfirmation
    {
        #region Declarations
        private int m_CID;
        private string m_shortnameofperson;
        private string m_nameofperson;
        private string m_sondaughter;
        private string m_fathersname;
        private string m_mothersname;
        private string m_minister;

        /// <summary>
        /// Fields declared without an access modifier, like this one, are still private, because
        /// that is the default for class members.
        /// </summary>
        DateTime m_confirmedon;
        private string m_confirmedin;
        private string m_churchof;
        DateTime m_dated;
        DateTime m_lastmodified;
        bool m_isdeleted;
        #endregion
        /// <summary>
        /// These two fields sit outside the Declarations region. A region only folds code in the
        /// editor and does not change how the fields behave.
        /// </summary>
        private string m_nameofperson2;
        private string m_minister2;

        #region Properties

        public int CID
        {
            set { m_CID = value; }
            get { return m_CID; }
        }
        public string shortnameofperson
        {
            set { m_shortnameofperson = value; }
            get { return m_shortnameofperson; }
        }
        /// <summary>
        /// nameofperson, shortnameofperson and nameofperson2 are three separate values; setting one
        /// does not update the others.
        /// </summary>
        public string nameofperson
        {
            set { m_nameofperson = value; }
            get { return m_nameofperson; }
        }
        public string sondaughter
        {
            set { m_sondaughter = value; }
            get { return m_sondaughter; }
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
        public string minister
        {
            set { m_minister = value; }
            get { return m_minister; }
        }

        /// <summary>
        /// confirmedon is a DateTime here, while ConfirmationLimited keeps a member of the same
        /// name as a string, so copying between the two needs a conversion.
        /// </summary>
        public DateTime confirmedon
        {
            set { m_confirmedon = value; }
            get { return m_confirmedon; }
        }
        public string confirmedin
        {
            set { m_confirmedin = value; }
            get { return m_confirmedin; }
        }
        public string churchof
        {
            set { m_churchof = value; }
            get { return m_churchof; }
        }
        public DateTime dated
        {
            set { m_dated = value; }
            get { return m_dated; }
        }
        public DateTime lastmodified
        {
            set { m_lastmodified = value; }
            get { return m_lastmodified; }
        }
        /// <summary>
        /// Setting isdeleted only stores the flag.
        /// </summary>
        public bool isdeleted
        {
            set { m_isdeleted = value; }
            get { return m_isdeleted; }
        }
        public string nameofperson2
        {
            set { m_nameofperson2 = value; }
            get { return m_nameofperson2; }
        }
        public string minister2
        {
            set { m_minister2 = value; }
            get { return m_minister2; }
        }

        #endregion
    }
}
