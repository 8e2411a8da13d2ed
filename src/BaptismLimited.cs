/*
 * Holds a short form of a baptism record as plain settable properties, each reading and writing
 * only its own backing field, with no logic or validation. BornOn and BornOnStr are separate
 * fields, so setting one leaves the other as it was. ConsiderDOB is only stored here, and nothing
 * in this class acts on it.
 */
using System;

namespace ChurchCerts
{
    public class BaptismLimited
    {
        #region Declarations
        private int m_ID;
        private string m_BaptismalName;
        /// <summary>
        /// Reads as DateTime.MinValue until set, because a DateTime field cannot be null.
        /// </summary>
        private DateTime m_BornOn;
        private string m_FathersName;
        private string m_MothersName;
        /// <summary>
        /// RegisterYearnNo is a single string, unlike the separate integer RegisterYear and
        /// RegisterNo in ClsBaptism.
        /// </summary>
        private string m_RegisterYearnNo;
        private string m_BornOnStr;
        private bool m_ConsiderDOB;

        #endregion

        #region Properties
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        public string BaptismalName
        {
            set { m_BaptismalName = value; }
            get { return m_BaptismalName; }
        }
        public DateTime BornOn
        {
            set { m_BornOn = value; }
            get { return m_BornOn; }
        }

        public string FathersName
        {
            set { m_FathersName = value; }
            get { return m_FathersName; }
        }

        public string MothersName
        {
            set { m_MothersName = value; }
            get { return m_MothersName; }
        }
        public string RegisterYearnNo
        {
            set { m_RegisterYearnNo = value; }
            get { return m_RegisterYearnNo; }
        }
        public string BornOnStr
        {
            set { m_BornOnStr = value; }
            get { return m_BornOnStr; }
        }

        public bool ConsiderDOB
        {
            set { m_ConsiderDOB = value; }
            get { return m_ConsiderDOB; }
        }

        #endregion
    }
}
