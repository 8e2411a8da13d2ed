-- The database of ChurchCerts: one table a register. ID, CID and DID are autonumber keys.
CREATE TABLE cms_baptism (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    NameOfPerson TEXT, Bday TEXT, BMonth TEXT, Byear TEXT, BaptisedIn TEXT, ChurchName TEXT, Gender TEXT,
    BaptismalName TEXT, BornIn TEXT, BornOn DATETIME, FathersName TEXT, MothersName TEXT, ResidentsOf TEXT,
    ParentalGrandFather TEXT, ParentalGrandMother TEXT, MaternalGrandFather TEXT, MaternalGrandMother TEXT,
    GodFather TEXT, GodMother TEXT, Minister TEXT, Remarks TEXT, RegisterYear INTEGER, RegisterNo INTEGER,
    ChurchOf TEXT, Dated DATETIME, lastmodifieddate DATETIME, isdeleted YESNO, ConsiderDOB YESNO, AlertMsg TEXT
);

CREATE TABLE cms_confirmation (
    CID INTEGER PRIMARY KEY AUTOINCREMENT,
    shortnameofperson TEXT, nameofperson TEXT, sondaughter TEXT, fathersname TEXT, mothersname TEXT,
    minister TEXT, confirmedon DATETIME, confirmedin TEXT, churchof TEXT, dated DATETIME, lastmodified DATETIME,
    isdeleted YESNO
);

CREATE TABLE cms_death (
    DID INTEGER PRIMARY KEY AUTOINCREMENT,
    dname TEXT, dday TEXT, dmonth TEXT, dyear TEXT, sex TEXT, DeceasedName TEXT, dstatus INTEGER, dsatusof TEXT,
    dresiding TEXT, ddiedparish TEXT, dage TEXT, cemetery TEXT, cemeteryparish TEXT, burialday TEXT,
    burialmonth TEXT, burialyear TEXT, parentname TEXT, survivedby TEXT, remarks TEXT, registeryear INTEGER,
    registerno INTEGER, registerchurch TEXT, registerdate DATETIME, LastUpdated DATETIME, IsDeleted YESNO
);

CREATE TABLE cms_marriage (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    gname TEXT, bname TEXT, gfullname TEXT, gfather TEXT, gmother TEXT, gbirthplace TEXT, gresidence TEXT,
    gchurchchapel TEXT, gchurch TEXT, garchordiocese TEXT, garchdiocese TEXT, gprofession TEXT,
    gbachorwidow TEXT, gbachelor TEXT, bfullname TEXT, bfather TEXT, bmother TEXT, bbirthplace TEXT,
    bresidence TEXT, bchurchchapel TEXT, bchurch TEXT, barchordiocese TEXT, barchdiocese TEXT, bprofession TEXT,
    bspinster TEXT, bspinsterwidow TEXT, marriageday TEXT, marriagemonth TEXT, marriageyear TEXT,
    marriageinchurchchapel TEXT, marriagechurch TEXT, priest TEXT, witness TEXT, remarks TEXT,
    registeryear INTEGER, registerno INTEGER, churchof TEXT, rdate DATETIME, lastmodified DATETIME, isdeleted YESNO
);
