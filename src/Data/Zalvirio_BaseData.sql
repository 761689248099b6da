-- Zalvirio_BaseData: schema

-- 症状
CREATE TABLE Sym (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    DerivedType INTEGER,
    Gender INTEGER,
    IsClassify INTEGER,
    SymType TEXT
);

-- 疾病
CREATE TABLE Ill (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    ICD TEXT,
    Gender INTEGER,
    IsPregnancy INTEGER,
    MinAge INTEGER,
    MaxAge INTEGER,
    TWType INTEGER,
    IllType TEXT,
    IsClassify INTEGER,
    Forbid INTEGER
);

-- 同义词
CREATE TABLE Synonyms (
    TblName TEXT,
    TblId INTEGER,
    TblCName TEXT
);

-- 同义词前后缀
CREATE TABLE SynonymsDetails (
    TblId INTEGER,
    TblName TEXT,
    TblCName TEXT,
    SynonymsFrontStr TEXT,
    SynonymsLaterStr TEXT,
    SpecialTag INTEGER,
    StartDate TEXT,
    EndDate TEXT
);

-- 同义词前中后缀
CREATE TABLE SynonymsDetails_Three (
    TblId INTEGER,
    TblName TEXT,
    TblCName TEXT,
    SynonymsFrontStr TEXT,
    SynonymsCentreStr TEXT,
    SynonymsLaterStr TEXT,
    StartDate TEXT,
    EndDate TEXT
);

-- 事实标签(全部阳性)
CREATE TABLE Dis_Fdb (
    FDName TEXT
);

-- 特殊方位词
CREATE TABLE Dis_SpecialWord (
    Pycodebf TEXT
);

-- 特阴性症状
CREATE TABLE Dis_SpecialNegative (
    Name TEXT
);

-- 检验数据
CREATE TABLE Dis_TestData (
    KEY_NO TEXT,
    Name TEXT,
    Entry TEXT
);

-- 检验
CREATE TABLE Lab (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 检查
CREATE TABLE Chk (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 药品
CREATE TABLE Dru (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 手术 / 处置
CREATE TABLE Fmu (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 西药方剂
CREATE TABLE Top (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 中药方剂
CREATE TABLE Wop (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER
);

-- 草药
CREATE TABLE Her (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    IsClassify INTEGER,
    Gender INTEGER,
    IsPregnancy INTEGER,
    HerType TEXT,
    MaxDosage REAL,
    MinDosage REAL,
    DosageUnit TEXT,
    DefaultDosage REAL
);

-- 过敏史
CREATE TABLE NLP_AllergicHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 输血史
CREATE TABLE NLP_BloodTransfusionHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 疾病史
CREATE TABLE NLP_DiseaseHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 家族史
CREATE TABLE NLP_FamilyHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 传染病史
CREATE TABLE NLP_InfectiousHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 用药史
CREATE TABLE NLP_MedicationHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 个人史
CREATE TABLE NLP_PersonalHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 月经史
CREATE TABLE NLP_ReproductiveHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 外伤手术史
CREATE TABLE NLP_SurgicalTraumaHistory (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

-- 诊断治疗路径
CREATE TABLE OptimalPathCure (
    TblPid INTEGER,
    TblName TEXT,
    TblId INTEGER,
    AuditType TEXT
);

-- 科室分类
CREATE TABLE Table_Classification (
    Id INTEGER,
    TableName TEXT,
    TableCName TEXT,
    ClassificationName TEXT
);

-- vocabulary
