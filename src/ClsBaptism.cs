/*
 * Carries one full baptism record as a plain property bag. Every property reads and writes only
 * its own private field, with no validation, conversion or links between fields. Until a caller
 * sets them, string fields are null, the two integers are zero, the DateTime fields are
 * DateTime.MinValue and the flags are false. All properties are public instance members, so
 * Common.ToDataTable turns each one into a column named after the property; renaming a property
 * renames that column.
 */
using System;

namespace ChurchCerts
{
    public class ClsBaptism
    {
        #region Declarations
        private int m_ID;
        private string m_NameOfPerson;
        /// <summary>
        /// The birth day, month and year are three free strings kept apart from the BornOn
        /// DateTime, so the two can disagree unless the caller fills both.
        /// </summary>
        private string m_Bday;
        private string m_BMonth;
        private string m_Byear;
        private string m_BaptisedIn;
        private string m_ChurchName;
        private string m_Gender;
        private string m_BaptismalName;
        private string m_BornIn;
        private DateTime m_BornOn;
        private string m_FathersName;
        private string m_MothersName;
        private string m_ResidentsOf;
        private string m_ParentalGrandFather;
        private string m_ParentalGrandMother;
        private string m_MaternalGrandFather;
        private string m_MaternalGrandMother;
        private string m_GodFather;
        private string m_GodMother;
        private string m_Minister;
        private string m_Remarks;
        /// <summary>
        /// RegisterYear and RegisterNo are integers, so a register number held as text must be
        /// parsed before it is set here; unset, they read as 0.
        /// </summary>
        private int m_RegisterYear;
        private int m_RegisterNo;
        private string m_ChurchOf;
        /// <summary>
        /// Dated and lastmodifieddate are plain stored values; setting other properties does not
        /// touch lastmodifieddate.
        /// </summary>
        private DateTime m_Dated;
        /// <summary>
        /// isdeleted is only a flag: setting it removes nothing and changes no other field.
        /// </summary>
        private Boolean m_isdeleted;
        private DateTime m_lastmodifieddate;
        
        /// <summary>
        /// ConsiderDOB and the fields below are stored like the rest, and no code in this class
        /// depends on their values.
        /// </summary>
        private bool m_ConsiderDOB;
        private string m_AlertMsg;
        /// <summary>
        /// Byear2, BaptismalName2 and Remarks1 are independent of Byear, BaptismalName and Remarks;
        /// writing one of a pair leaves its partner unchanged.
        /// </summary>
        private string m_Byear2;
        private string m_BaptismalName2;
        private string m_Remarks1;




        #endregion

        #region Properties
        public int ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        public string NameOfPerson
        {
            set { m_NameOfPerson = value; }
            get { return m_NameOfPerson; }
        }
        public string Bday
        {
            set { m_Bday = value; }
            get { return m_Bday; }
        }
        public string BMonth
        {
            set { m_BMonth = value; }
            get { return m_BMonth; }
        }
        public string Byear
        {
            set { m_Byear = value; }
            get { return m_Byear; }
        }
        public string BaptisedIn
        {
            set { m_BaptisedIn = value; }
            get { return m_BaptisedIn; }
        }
        public string ChurchName
        {
            set { m_ChurchName = value; }
            get { return m_ChurchName; }
        }
        public string Gender
        {
            set { m_Gender = value; }
            get { return m_Gender; }
        }

        public string BaptismalName
        {
            set { m_BaptismalName = value; }
            get { return m_BaptismalName; }
        }

        public string BornIn
        {
            set { m_BornIn = value; }
            get { return m_BornIn; }
        }

        /// <summary>
        /// Assigning a DateTime here does not fill Bday, BMonth or Byear.
        /// </summary>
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

        public string ResidentsOf
        {
            set { m_ResidentsOf = value; }
            get { return m_ResidentsOf; }
        }

        public string ParentalGrandFather
        {
            set { m_ParentalGrandFather = value; }
            get { return m_ParentalGrandFather; }
        }

        public string ParentalGrandMother
        {
            set { m_ParentalGrandMother = value; }
            get { return m_ParentalGrandMother; }
        }

        public string MaternalGrandFather
        {
            set { m_MaternalGrandFather = value; }
            get { return m_MaternalGrandFather; }
        }

        public string MaternalGrandMother
        {
            set { m_MaternalGrandMother = value; }
            get { return m_MaternalGrandMother; }
        }
        public string GodFather
        {
            set { m_GodFather = value; }
            get { return m_GodFather; }
        }

        public string GodMother
        {
            set { m_GodMother = value; }
            get { return m_GodMother; }
        }

        public string Minister
        {
            set { m_Minister = value; }
            get { return m_Minister; }
        }
        public string Remarks
        {
            set { m_Remarks = value; }
            get { return m_Remarks; }
        }

        public int RegisterYear
        {
            set { m_RegisterYear = value; }
            get { return m_RegisterYear; }
        }
        public int RegisterNo
        {
            set { m_RegisterNo = value; }
            get { return m_RegisterNo; }
        }

        public string ChurchOf
        {
            set { m_ChurchOf = value; }
            get { return m_ChurchOf; }
        }

        public DateTime Dated
        {
            set { m_Dated = value; }
            get { return m_Dated; }
        }

        /// <summary>
        /// Lower-case property names such as isdeleted and lastmodifieddate become DataTable column
        /// names exactly as written when the object is converted.
        /// </summary>
        public Boolean isdeleted
        {
            set { m_isdeleted = value; }
            get { return m_isdeleted; }
        }

        public DateTime lastmodifieddate
        {
            set { m_lastmodifieddate = value; }
            get { return m_lastmodifieddate; }
        }

        public bool ConsiderDOB
        {
            set { m_ConsiderDOB = value; }
            get { return m_ConsiderDOB; }
        }
        /// <summary>
        /// AlertMsg is just a stored string; it is not built from the other fields.
        /// </summary>
        public string AlertMsg
        {
            set { m_AlertMsg = value; }
            get { return m_AlertMsg; }
        }
        public string Byear2
        {
            set { m_Byear2 = value; }
            get { return m_Byear2; }
        }
        public string BaptismalName2
        {
            set { m_BaptismalName2 = value; }
            get { return m_BaptismalName2; }
        }
        public string Remarks1
        {
            set { m_Remarks1 = value; }
            get { return m_Remarks1; }
        }

        #endregion
    }
}
