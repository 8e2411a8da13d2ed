/*
 * Carries one marriage register record as a plain property bag. Every property reads and writes
 * only its own private field, with no validation, conversion or links between fields. Until set,
 * strings are null, ID, registeryear and registerno are zero, rdate and lastmodified are
 * DateTime.MinValue and isdeleted is false. The fields form two parallel sets prefixed g and b,
 * followed by the marriage details and register data. Because all are public instance properties,
 * Common.ToDataTable gives each one its own column named as written.
 */
using System;

namespace ChurchCerts
{
    public class Marriage
    {
        #region Declarations

        private int m_ID;
        /// <summary>
        /// gname and bname are separate from gfullname and bfullname; setting a short value does
        /// not fill the full one, or the reverse.
        /// </summary>
        private string m_gname;
        private string m_bname;
        private string m_gfullname;
        private string m_gfather;
        private string m_gmother;
        private string m_gbirthplace;
        private string m_gresidence;
        private string m_gchurchchapel;
        private string m_gchurch;
        /// <summary>
        /// garchordiocese and garchdiocese are two distinct fields with distinct properties, so
        /// code that reads one does not see a value written to the other.
        /// </summary>
        private string m_garchordiocese;
        private string m_garchdiocese;
        private string m_gprofession;
        /// <summary>
        /// gbachorwidow and gbachelor are likewise independent strings, as are bspinster and
        /// bspinsterwidow further down; no property chooses between them.
        /// </summary>
        private string m_gbachorwidow;
        private string m_gbachelor;
        /// <summary>
        /// The b-prefixed fields mirror the g-prefixed ones one for one, with the spinster pair
        /// standing where the bachelor pair stands.
        /// </summary>
        private string m_bfullname;
        private string m_bfather;
        private string m_bmother;
        private string m_bbirthplace;
        private string m_bresidence;
        private string m_bchurchchapel;
        private string m_bchurch;
        private string m_barchordiocese;
        private string m_barchdiocese;
        private string m_bprofession;
        private string m_bspinster;
        private string m_bspinsterwidow;
        /// <summary>
        /// The marriage date is held as three free strings apart from the rdate DateTime. Nothing
        /// checks that day, month and year form a real date or agree with rdate.
        /// </summary>
        private string m_marriageday;
        private string m_marriagemonth;
        private string m_marriageyear;
        private string m_marriageinchurchchapel;
        private string m_marriagechurch;
        /// <summary>
        /// witness is one string, not a list.
        /// </summary>
        private string m_priest;
        private string m_witness;
        private string m_remarks;
        /// <summary>
        /// registeryear and registerno are integers, so text from a form must be parsed before it
        /// is set; unset, they read as 0.
        /// </summary>
        private int m_registeryear;
        private int m_registerno;
        private string m_churchof;
        /// <summary>
        /// rdate and lastmodified are only stored; setting other properties does not update
        /// lastmodified.
        /// </summary>
        private DateTime m_rdate;
        private DateTime m_lastmodified;
        /// <summary>
        /// isdeleted is only a flag; setting it removes no data.
        /// </summary>
        private bool m_isdeleted;


        /// <summary>
        /// Each 2-suffixed field is independent of its namesake without the suffix; for example,
        /// setting gfullname2 leaves gfullname as it was.
        /// </summary>
        private string m_gfullname2;
        private string m_gresidence2;
        private string m_priest2;
        private string m_witness2;
        private string m_remarks2;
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
        public string gfullname
        {
            set { m_gfullname = value; }
            get { return m_gfullname; }
        }
        public string gfather
        {
            set { m_gfather = value; }
            get { return m_gfather; }
        }
        public string gmother
        {
            set { m_gmother = value; }
            get { return m_gmother; }
        }
        public string gbirthplace
        {
            set { m_gbirthplace = value; }
            get { return m_gbirthplace; }
        }
        public string gresidence
        {
            set { m_gresidence = value; }
            get { return m_gresidence; }
        }
        public string gchurchchapel
        {
            set { m_gchurchchapel = value; }
            get { return m_gchurchchapel; }
        }
        public string gchurch
        {
            set { m_gchurch = value; }
            get { return m_gchurch; }
        }
        public string garchordiocese
        {
            set { m_garchordiocese = value; }
            get { return m_garchordiocese; }
        }
        public string garchdiocese
        {
            set { m_garchdiocese = value; }
            get { return m_garchdiocese; }
        }
        public string gprofession
        {
            set { m_gprofession = value; }
            get { return m_gprofession; }
        }
        public string gbachorwidow
        {
            set { m_gbachorwidow = value; }
            get { return m_gbachorwidow; }
        }
        public string gbachelor
        {
            set { m_gbachelor = value; }
            get { return m_gbachelor; }
        }
        public string bfullname
        {
            set { m_bfullname = value; }
            get { return m_bfullname; }
        }
        public string bfather
        {
            set { m_bfather = value; }
            get { return m_bfather; }
        }
        public string bmother
        {
            set { m_bmother = value; }
            get { return m_bmother; }
        }
        public string bbirthplace
        {
            set { m_bbirthplace = value; }
            get { return m_bbirthplace; }
        }
        public string bresidence
        {
            set { m_bresidence = value; }
            get { return m_bresidence; }
        }
        public string bchurchchapel
        {
            set { m_bchurchchapel = value; }
            get { return m_bchurchchapel; }
        }
        public string bchurch
        {
            set { m_bchurch = value; }
            get { return m_bchurch; }
        }
        public string barchordiocese
        {
            set { m_barchordiocese = value; }
            get { return m_barchordiocese; }
        }
        public string barchdiocese
        {
            set { m_barchdiocese = value; }
            get { return m_barchdiocese; }
        }
        public string bprofession
        {
            set { m_bprofession = value; }
            get { return m_bprofession; }
        }
        public string bspinster
        {
            set { m_bspinster = value; }
            get { return m_bspinster; }
        }
        public string bspinsterwidow
        {
            set { m_bspinsterwidow = value; }
            get { return m_bspinsterwidow; }
        }
        /// <summary>
        /// Any text is accepted here, including an empty string or a number outside 1 to 31.
        /// </summary>
        public string marriageday
        {
            set { m_marriageday = value; }
            get { return m_marriageday; }
        }
        public string marriagemonth
        {
            set { m_marriagemonth = value; }
            get { return m_marriagemonth; }
        }
        public string marriageyear
        {
            set { m_marriageyear = value; }
            get { return m_marriageyear; }
        }
        public string marriageinchurchchapel
        {
            set { m_marriageinchurchchapel = value; }
            get { return m_marriageinchurchchapel; }
        }
        public string marriagechurch
        {
            set { m_marriagechurch = value; }
            get { return m_marriagechurch; }
        }
        public string priest
        {
            set { m_priest = value; }
            get { return m_priest; }
        }
        public string witness
        {
            set { m_witness = value; }
            get { return m_witness; }
        }
        public string remarks
        {
            set { m_remarks = value; }
            get { return m_remarks; }
        }
        /// <summary>
        /// Zero and negative values are accepted as they are; no range is checked.
        /// </summary>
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
        public string churchof
        {
            set { m_churchof = value; }
            get { return m_churchof; }
        }
        public DateTime rdate
        {
            set { m_rdate = value; }
            get { return m_rdate; }
        }
        public DateTime lastmodified
        {
            set { m_lastmodified = value; }
            get { return m_lastmodified; }
        }
        /// <summary>
        /// Lower-case names such as isdeleted carry over unchanged into DataTable column names.
        /// </summary>
        public bool isdeleted
        {
            set { m_isdeleted = value; }
            get { return m_isdeleted; }
        }

        /// <summary>
        /// This class has no b-prefixed counterpart for gfullname2 or gresidence2.
        /// </summary>
        public string gfullname2
        {
            set { m_gfullname2 = value; }
            get { return m_gfullname2; }
        }
        public string gresidence2
        {
            set { m_gresidence2 = value; }
            get { return m_gresidence2; }
        }
        public string priest2
        {
            set { m_priest2 = value; }
            get { return m_priest2; }
        }
        public string witness2
        {
            set { m_witness2 = value; }
            get { return m_witness2; }
        }
        public string remarks2
        {
            set { m_remarks2 = value; }
            get { return m_remarks2; }
        }
        #endregion
    }
}
