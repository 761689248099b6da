-- clash: schema

-- 冲突规则主表
CREATE TABLE Clash_Master (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ClashCount INTEGER,
    ShowType INTEGER,
    MarkContent TEXT,
    SuggestedContent TEXT,
    CreateTime TEXT,
    ModifyTime TEXT
);

-- 冲突规则子项
CREATE TABLE Clash_Son (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MasterId INTEGER,
    Type INTEGER,
    TblName TEXT DEFAULT '',
    TblCName TEXT DEFAULT '',
    TblId TEXT DEFAULT '',
    MinValue TEXT DEFAULT '',
    MaxValue TEXT DEFAULT '',
    UnitValue TEXT DEFAULT ''
);

-- 冲突规则所属用户
CREATE TABLE Clash_MasterUser (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MasterId INTEGER,
    UserId INTEGER,
    CurdUser INTEGER
);

-- 检验检查危急值
CREATE TABLE Clash_Inspect (
    "AutoIncrement" INTEGER PRIMARY KEY AUTOINCREMENT,
    Id INTEGER,
    Name TEXT DEFAULT '',
    AnalysisEntry TEXT DEFAULT '',
    CrisisMin REAL DEFAULT -1,
    CrisisMax REAL DEFAULT -1,
    CrisisTips TEXT DEFAULT '',
    Unit TEXT DEFAULT '',
    Additional TEXT DEFAULT '',
    AdditionalValue TEXT DEFAULT '',
    Sex TEXT DEFAULT '',
    Age TEXT DEFAULT ''
);

-- 危急值所属用户
CREATE TABLE Clash_InspectUser (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    InspectId INTEGER,
    UserId INTEGER,
    CurdUser INTEGER
);

-- 关联推荐
CREATE TABLE Recom_RelatRecom (
    TblName TEXT,
    TblId INTEGER,
    TblNameRelat TEXT,
    TblIdRelat INTEGER,
    TblCNameRelat TEXT
);

-- 用户
CREATE TABLE Info_User (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Phone TEXT,
    PassWord TEXT,
    StudioId INTEGER,
    ExpireTime TEXT,
    IsDelete INTEGER
);

-- 工作室
CREATE TABLE Info_Studio (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    ExpireTime TEXT
);

-- 已签发token
CREATE TABLE User_OverdueToken (
    Id TEXT PRIMARY KEY,
    Token TEXT,
    ExpirationTime TEXT
);

-- 在线用户
CREATE TABLE User_OnlineUser (
    Id TEXT PRIMARY KEY,
    ConnectionId TEXT,
    UserId INTEGER,
    StudioId INTEGER,
    Token TEXT,
    CreateTime TEXT,
    ModifyTime TEXT,
    CurdUser INTEGER
);

-- 域名
CREATE TABLE Web_DomainName (
    DomainName TEXT
);

-- 展示类型
CREATE TABLE Type_Show (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

-- 小项类型
CREATE TABLE Type_MinorItem (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    TblName TEXT
);

-- 年龄单位
CREATE TABLE Default_AgeUnit (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

-- 剂量单位
CREATE TABLE Default_DruUnit (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

-- seed: lookup lists
INSERT INTO Type_Show (Id, Name) VALUES (1, '提示');
INSERT INTO Type_Show (Id, Name) VALUES (2, '冲突提示');

INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (1, '性别', '');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (2, '年龄', '');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (3, '症状', 'sym');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (4, '疾病', 'ill');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (5, '药品', 'dru');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (6, '检验', 'lab');
INSERT INTO Type_MinorItem (Id, Name, TblName) VALUES (7, '检查', 'chk');

INSERT INTO Default_AgeUnit (Id, Name) VALUES (1, '岁');
INSERT INTO Default_AgeUnit (Id, Name) VALUES (2, '月');
INSERT INTO Default_AgeUnit (Id, Name) VALUES (3, '周');
INSERT INTO Default_AgeUnit (Id, Name) VALUES (4, '天');

INSERT INTO Default_DruUnit (Id, Name) VALUES (1, 'mg');
INSERT INTO Default_DruUnit (Id, Name) VALUES (2, 'g');
INSERT INTO Default_DruUnit (Id, Name) VALUES (3, 'ml');
INSERT INTO Default_DruUnit (Id, Name) VALUES (4, '片');

-- seed: accounts (password 123456; every account and studio expired, so Login refuses them)
INSERT INTO Info_Studio (Id, Name, ExpireTime) VALUES (1, '示例工作室', '2020-01-01 00:00:00');

INSERT INTO Info_User (Id, Name, Phone, PassWord, StudioId, ExpireTime, IsDelete) VALUES (1, '张医生', '13800000001', 'e10adc3949ba59abbe56e057f20f883e', 1, '2020-01-01 00:00:00', 0);
INSERT INTO Info_User (Id, Name, Phone, PassWord, StudioId, ExpireTime, IsDelete) VALUES (2, '李医生', '13800000002', 'e10adc3949ba59abbe56e057f20f883e', 1, '2020-01-01 00:00:00', 0);

-- vocabulary

-- issue 6: recommendations (drug 9301 to labs and checks; symptoms 9501-9505 to illnesses 9601-9604)
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('dru', 9301, 'lab', 9101, '凝血酶原时间');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('dru', 9301, 'lab', 9102, '血人绒毛膜促性腺激素');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('dru', 9301, 'chk', 9201, '十二导联心电图');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('dru', 9301, 'chk', 9202, '前列腺彩超');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9501, 'ill', 9601, '急性心肌梗死');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9502, 'ill', 9601, '急性心肌梗死');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9503, 'ill', 9601, '急性心肌梗死');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9501, 'ill', 9602, '不稳定型心绞痛');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9502, 'ill', 9602, '不稳定型心绞痛');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9501, 'ill', 9603, '主动脉夹层');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9504, 'ill', 9603, '主动脉夹层');
INSERT INTO Recom_RelatRecom (TblName, TblId, TblNameRelat, TblIdRelat, TblCNameRelat) VALUES ('sym', 9505, 'ill', 9604, '急性肺栓塞');
