-- 数据库结构（SQL Server）：意见反馈，中文与英文的服务申请
create table tbfeed
(
	FeedID int identity(1,1) primary key,
	Feed_Email nvarchar(100),
	Feed_Content ntext,
	Feed_date datetime default getdate()
);
create table tbuser_info
(
	UserID int identity(1,1) primary key,
	User_RName nvarchar(50),
	User_Sex nvarchar(10),
	User_Birth nvarchar(20),
	User_City nvarchar(50),
	User_Add nvarchar(200),
	User_Email nvarchar(100),
	User_Mphone nvarchar(20),
	User_phone nvarchar(30),
	User_Floor nvarchar(20),
	User_Berth nvarchar(20),
	User_Sitting nvarchar(20),
	User_Flight nvarchar(20),
	User_Airport nvarchar(20),
	User_Ruzhu nvarchar(20),
	User_Doing nvarchar(50),
	User_date datetime default getdate()
);
create table tbEuser_info
(
	EUserID int identity(1,1) primary key,
	EUser_Name nvarchar(100),
	EUser_Sex nvarchar(10),
	EUser_Birth nvarchar(20),
	EUser_Zip nvarchar(20),
	EUser_Telephone nvarchar(30),
	EUser_Email nvarchar(100),
	EUser_Email2 nvarchar(100),
	EUser_International nvarchar(50),
	EUser_Country nvarchar(50),
	EUser_Residence nvarchar(100),
	EUser_Province nvarchar(50),
	EUser_Town nvarchar(50),
	EUser_HKDate nvarchar(20),
	EUser_DocType nvarchar(50),
	EUser_Male nvarchar(50),
	EUser_StudyStatus nvarchar(50),
	EUser_Application ntext,
	EUser_Industry nvarchar(100),
	EUser_Company nvarchar(100),
	EUser_CompanyAddress nvarchar(200),
	EUser_CompanyTel nvarchar(30),
	EUser_StudyDate nvarchar(50),
	EUser_Study nvarchar(100),
	EUser_date datetime default getdate()
);
