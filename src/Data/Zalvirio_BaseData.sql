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
-- issue 3: base vocabulary (symptoms, illnesses, labs, checks, drugs, operations, synonyms, negation words), ids < 9000; issue 4 reads it too
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (1, '发热', 0, 0, 0, '全身症状');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (2, '咳嗽', 0, 0, 0, '呼吸系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (3, '咳痰', 0, 0, 0, '呼吸系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (4, '头痛', 0, 0, 0, '神经系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (5, '胸痛', 0, 0, 0, '循环系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (6, '腹痛', 0, 0, 0, '消化系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (7, '腹泻', 0, 0, 0, '消化系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (8, '阴道流血', 0, 2, 0, '生殖系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9, '乏力', 0, 0, 0, '全身症状');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (22, '发绀', 0, 0, 0, '皮肤');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (34, '红斑', 0, 0, 0, '皮肤');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (172, '意识障碍', 0, 0, 0, '神经系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (248, '高热', 0, 0, 0, '全身症状');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (1364, '意识清醒', 0, 0, 0, '神经系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (1503, '心动过速', 0, 0, 0, '循环系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (6287, '第一心音亢进', 0, 0, 0, '循环系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (2745, '呼吸困难', 0, 0, 0, '呼吸系统');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (5392, '呼吸急促', 0, 0, 0, '呼吸系统');
INSERT INTO Synonyms (TblName, TblId, TblCName) VALUES ('sym', 1, '发热'), ('sym', 1, '发烧'), ('sym', 2, '咳嗽'), ('sym', 3, '咳痰'), ('sym', 3, '咳黄痰'),
    ('sym', 4, '头痛'), ('sym', 4, '头疼'), ('sym', 5, '胸痛'), ('sym', 6, '腹痛'), ('sym', 7, '腹泻'), ('sym', 8, '阴道流血'), ('sym', 8, '阴道出血'),
    ('sym', 9, '乏力'), ('sym', 22, '发绀'), ('sym', 34, '红斑'), ('sym', 172, '意识障碍'), ('sym', 172, '神志不清'), ('sym', 248, '高热'),
    ('sym', 1364, '意识清醒'), ('sym', 1364, '神志清楚'), ('sym', 1503, '心动过速'), ('sym', 6287, '第一心音亢进'), ('sym', 2745, '呼吸困难'),
    ('sym', 5392, '呼吸急促'), ('sym', 5392, '气促');
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (1, '社区获得性肺炎', 'J18.9', 0, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (2, '急性上呼吸道感染', 'J06.9', 0, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (3, '高血压病', 'I10', 0, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (4, '高钾血症', 'E87.5', 0, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (5, '急性阑尾炎', 'K35.8', 0, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (6, '前列腺增生', 'N40', 1, 0, 0, 72000, 0, '1', 0, 0);
INSERT INTO Synonyms (TblName, TblId, TblCName) VALUES ('ill', 1, '社区获得性肺炎'), ('ill', 1, '肺炎'), ('ill', 2, '急性上呼吸道感染'), ('ill', 2, '上呼吸道感染'),
    ('ill', 2, '上感'), ('ill', 3, '高血压病'), ('ill', 3, '高血压'), ('ill', 4, '高钾血症'), ('ill', 5, '急性阑尾炎'), ('ill', 5, '阑尾炎'), ('ill', 6, '前列腺增生');
INSERT INTO Lab (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (1, '血钾', 0, 0, 0), (2, '血常规', 0, 0, 0), (3, 'C反应蛋白', 0, 0, 0), (4, '肌酐', 0, 0, 0);
INSERT INTO Chk (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (1, '胸部CT', 0, 0, 0), (2, '心电图', 0, 0, 0), (3, '腹部B超', 0, 0, 0);
INSERT INTO Dru (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (1, '左氧氟沙星', 0, 0, 0), (2, '布洛芬', 0, 0, 0), (3, '阿莫西林', 0, 0, 0), (4, '氯化钾', 0, 0, 0);
INSERT INTO Synonyms (TblName, TblId, TblCName) VALUES ('dru', 1, '左氧氟沙星'), ('dru', 1, '可乐必妥'), ('dru', 2, '布洛芬'), ('dru', 2, '芬必得'), ('dru', 3, '阿莫西林'), ('dru', 4, '氯化钾');
INSERT INTO Fmu (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (1, '气管插管术', 0, 0, 0), (2, '阑尾切除术', 0, 0, 0), (3, '清创缝合术', 0, 0, 0);
INSERT INTO Synonyms (TblName, TblId, TblCName) VALUES ('fmu', 1, '气管插管术'), ('fmu', 1, '气管插管'), ('fmu', 2, '阑尾切除术'), ('fmu', 2, '阑尾切除'), ('fmu', 3, '清创缝合术'), ('fmu', 3, '清创缝合');
INSERT INTO Dis_Fdb (FDName) VALUES ('无'), ('否认'), ('未'), ('不伴'), ('没有');


-- issue 6: recommendations (symptoms 9501-9505, illnesses 9601-9604, labs 91xx, checks 92xx, drugs 93xx, operations 94xx)
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9501, '胸骨后压榨样痛', 0, 0, 0, '疼痛');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9502, '大汗淋漓', 0, 0, 0, '全身');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9503, '左肩放射痛', 0, 0, 0, '疼痛');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9504, '撕裂样胸背痛', 0, 0, 0, '疼痛');
INSERT INTO Sym (Id, CName, DerivedType, Gender, IsClassify, SymType) VALUES (9505, '突发咯血', 0, 0, 0, '呼吸');
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (9601, '急性心肌梗死', 'I21.9', 0, 0, 0, 150, 0, '内科疾病', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (9602, '不稳定型心绞痛', 'I20.0', 0, 0, 0, 150, 0, '内科疾病', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (9603, '主动脉夹层', 'I71.0', 0, 0, 0, 150, 0, '外科疾病', 0, 0);
INSERT INTO Ill (Id, CName, ICD, Gender, IsPregnancy, MinAge, MaxAge, TWType, IllType, IsClassify, Forbid) VALUES (9604, '急性肺栓塞', 'I26.9', 0, 0, 0, 150, 0, '内科疾病', 0, 0);
INSERT INTO Lab (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9101, '凝血酶原时间', 0, 0, 0);
INSERT INTO Lab (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9102, '血人绒毛膜促性腺激素', 0, 2, 0);
INSERT INTO Lab (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9103, '血小板聚集率', 0, 0, 0);
INSERT INTO Chk (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9201, '十二导联心电图', 0, 0, 0);
INSERT INTO Chk (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9202, '前列腺彩超', 0, 1, 0);
INSERT INTO Dru (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9301, '华法林钠片', 0, 0, 0);
INSERT INTO Dru (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9302, '硝酸甘油舌下片', 0, 0, 0);
INSERT INTO Fmu (Id, CName, IsClassify, Gender, IsPregnancy) VALUES (9401, '经皮冠状动脉介入治疗', 0, 0, 0);
INSERT INTO OptimalPathCure (TblPid, TblName, TblId, AuditType) VALUES (9601, 'dru', 9301, '通过');
INSERT INTO OptimalPathCure (TblPid, TblName, TblId, AuditType) VALUES (9601, 'fmu', 9401, '通过');
INSERT INTO OptimalPathCure (TblPid, TblName, TblId, AuditType) VALUES (9601, 'dru', 9302, '待审核');
INSERT INTO OptimalPathCure (TblPid, TblName, TblId, AuditType) VALUES (9601, 'chk', 9201, '通过');
INSERT INTO Table_Classification (Id, TableName, TableCName, ClassificationName) VALUES (9601, 'ill', '急性心肌梗死', '心内科');
INSERT INTO Table_Classification (Id, TableName, TableCName, ClassificationName) VALUES (9603, 'ill', '主动脉夹层', '心外科');
INSERT INTO Table_Classification (Id, TableName, TableCName, ClassificationName) VALUES (9604, 'ill', '急性肺栓塞', '呼吸内科');
