/*
 * Carries one death register record as a plain property bag. Every property reads and writes only
 * its own private field, with no validation or derived values. Until set, strings are null, the
 * three integers are zero, the two DateTime fields are DateTime.MinValue and IsDeleted is false.
 * Because they are public instance properties, Common.ToDataTable turns each one into a DataTable
 * column named exactly as the property.
 */
using System;

namespace ChurchCerts
{
    public class Death
    {
        #region Declarations
        private int m_DID;

        /// <summary>
        /// dname and DeceasedName are separate fields; setting one leaves the other unchanged.
        /// </summary>
        private string m_dname;
        /// <summary>
        /// The day, month and year are free strings rather than a DateTime, so values such as a
        /// blank day or a month written as a word are kept as given.
        /// </summary>
        private string m_dday;
        private string m_dmonth;
        private string m_dyear;
        private string m_sex;
        private string m_DeceasedName;
        /// <summary>
        /// dstatus is an integer while dsatusof is a string, and nothing here ties one to the
        /// other.
        /// </summary>
        private int m_dstatus;
        private string m_dsatusof;
        private string m_dresiding;
        private string m_ddiedparish;
        private string m_dage;
        private string m_cemetery;
        private string m_cemeteryparish;
        /// <summary>
        /// The burial date is likewise split into three unchecked strings.
        /// </summary>
        private string m_burialday;
        private string m_burialmonth;
        private string m_burialyear;
        private string m_parentname;
        private string m_survivedby;
        private string m_remarks;
        /// <summary>
        /// registeryear and registerno are integers and read as 0 until set.
        /// </summary>
        private int m_registeryear;
        private int m_registerno;
        private string m_registerchurch;
        /// <summary>
        /// registerdate and LastUpdated are only stored; changing any other property does not
        /// refresh LastUpdated.
        /// </summary>
        private DateTime m_registerdate;
        private DateTime m_LastUpdated;
        /// <summary>
        /// IsDeleted is only a flag; setting it deletes nothing by itself.
        /// </summary>
        private bool m_IsDeleted;

        /// <summary>
        /// Each of these five fields is independent of the field with the same name without the 2
        /// suffix, so writing one of a pair leaves its partner as it was.
        /// </summary>
        private string m_dyear2;
        private string m_dsatusof2;
        private string m_burialyear2;
        private string m_parentname2;
        private string m_remarks2;

        #endregion

        #region Properties

        public int DID
        {
            set { m_DID = value; }
            get { return m_DID; }
        }

        public string dname
        {
            set { m_dname = value; }
            get { return m_dname; }
        }
        public string dday
        {
            set { m_dday = value; }
            get { return m_dday; }
        }
        public string dmonth
        {
            set { m_dmonth = value; }
            get { return m_dmonth; }
        }
        public string dyear
        {
            set { m_dyear = value; }
            get { return m_dyear; }
        }
        public string sex
        {
            set { m_sex = value; }
            get { return m_sex; }
        }
        public string DeceasedName
        {
            set { m_DeceasedName = value; }
            get { return m_DeceasedName; }
        }
        public int dstatus
        {
            set { m_dstatus = value; }
            get { return m_dstatus; }
        }

        /// <summary>
        /// The property keeps the dsatusof spelling of its field, and Common.ToDataTable uses that
        /// spelling as the column name.
        /// </summary>
        public string dsatusof
        {
            set { m_dsatusof = value; }
            get { return m_dsatusof; }
        }

        public string dresiding
        {
            set { m_dresiding = value; }
            get { return m_dresiding; }
        }

        public string ddiedparish
        {
            set { m_ddiedparish = value; }
            get { return m_ddiedparish; }
        }

        public string dage
        {
            set { m_dage = value; }
            get { return m_dage; }
        }

        public string cemetery
        {
            set { m_cemetery = value; }
            get { return m_cemetery; }
        }

        public string cemeteryparish
        {
            set { m_cemeteryparish = value; }
            get { return m_cemeteryparish; }
        }

        public string burialday
        {
            set { m_burialday = value; }
            get { return m_burialday; }
        }

        public string burialmonth
        {
            set { m_burialmonth = value; }
            get { return m_burialmonth; }
        }

        public string burialyear
        {
            set { m_burialyear = value; }
            get { return m_burialyear; }
        }

        public string parentname
        {
            set { m_parentname = value; }
            get { return m_parentname; }
        }

        public string survivedby
        {
            set { m_survivedby = value; }
            get { return m_survivedby; }
        }

        public string remarks
        {
            set { m_remarks = value; }
            get { return m_remarks; }
        }

        public int registeryear
        {
            set { m_registeryear = value; }
            get { return m_registeryear; }
        }
        public int registerno
        {
            set { m_registerno = value; }
            get { return m_registerno; }
        }

        public string registerchurch
        {
            set { m_registerchurch = value; }
            get { return m_registerchurch; }
        }
        public DateTime registerdate
        {
            set { m_registerdate = value; }
            get { return m_registerdate; }
        }
        public DateTime LastUpdated
        {
            set { m_LastUpdated = value; }
            get { return m_LastUpdated; }
        }
        public bool IsDeleted
        {
            set { m_IsDeleted = value; }
            get { return m_IsDeleted; }
        }

        public string dyear2
        {
            set { m_dyear2 = value; }
            get { return m_dyear2; }
        }
        public string dsatusof2
        {
            set { m_dsatusof2 = value; }
            get { return m_dsatusof2; }
        }

        public string burialyear2
        {
            set { m_burialyear2 = value; }
            get { return m_burialyear2; }
        }

        public string parentname2
        {
            set { m_parentname2 = value; }
            get { return m_parentname2; }
        }

        public string remarks2
        {
            set { m_remarks2 = value; }
            get { return m_remarks2; }
        }
        #endregion
    }
}
