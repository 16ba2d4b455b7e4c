-- 抽签池（学生）和计划代码表，表名后缀为客户编号 100888
-- choujiang_people100888 的列顺序与 BuildInsertSql 的 values(...) 一一对应
create table choujiang_people100888 (
    choujiang_people_key int identity(1,1) primary key,
    choujiang_people_signUpNumber nvarchar(50),
    choujiang_people_number nvarchar(50),
    choujiang_people_sort nvarchar(50),
    choujiang_people_state1 nvarchar(50),
    choujiang_people_state2 nvarchar(50),
    choujiang_people_state3 nvarchar(50),
    choujiang_people_state4 nvarchar(50),
    choujiang_people_state5 nvarchar(50),
    choujiang_people_state6 nvarchar(50),
    choujiang_people_name nvarchar(50),
    choujiang_people_contact1 nvarchar(50) unique,
    choujiang_people_contact2 nvarchar(50),
    choujiang_people_addTime datetime,
    choujiang_people_updateTime datetime,
    choujiang_people_time1 datetime,
    choujiang_people_time2 datetime,
    choujiang_people_time3 datetime,
    choujiang_people_schoolName nvarchar(100),
    choujiang_people_sex nvarchar(10),
    choujiang_people_stageNumber nvarchar(50),
    choujiang_people_markPlanState nvarchar(50),
    choujiang_people_districtNumber nvarchar(50),
    choujiang_people_schoolNumber nvarchar(50),
    choujiang_people_invalid int,
    choujiang_people_planCode nvarchar(50),
    choujiang_people_tempCode nvarchar(50),
    choujiang_people_other nvarchar(200)
);

create table choujiang_values100888 (
    choujiang_values_key int identity(1,1) primary key,
    choujiang_values_userName nvarchar(200),
    choujiang_values_userPwd nvarchar(200),
    choujiang_values_other nvarchar(200),
    choujiang_values_invalid int
);
