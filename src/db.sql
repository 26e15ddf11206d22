CREATE TABLE sitegroups(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"name" TEXT);
CREATE TABLE sites(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"name" TEXT,
"adminurl" TEXT,
"adminuser" TEXT,
"adminpw" TEXT,
"aimodel_id" INTEGER DEFAULT 0,
"count" INTEGER DEFAULT 0,
"kwgroup_id" INTEGER DEFAULT 0,
"group_id" INTEGER DEFAULT 0,
"created_at" INTEGER DEFAULT 0,
"postdll" TEXT,
"columnids" TEXT,
"encoding" TEXT,
"ismakehtml" INTEGER DEFAULT 0,
"pictype" TEXT,
"piccount" INTEGER DEFAULT 0,
"replacerule" TEXT,
"allowkwrepeat" INTEGER DEFAULT 0,
"postdelay" INTEGER DEFAULT 0,
"ext" TEXT,
"assigntype" TEXT);
CREATE TABLE kwgroups(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"name" TEXT);
CREATE TABLE kws(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"name" TEXT,
"kwgroup_id" INTEGER,
"status" text
 default '0');
CREATE TABLE aimodels(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"name" TEXT,
"type_id" INTEGER DEFAULT 0,
"type" INTEGER DEFAULT 0,
"state" INTEGER DEFAULT 0,
"series" TEXT,
"free_count" INTEGER DEFAULT 0,
"points" INTEGER DEFAULT 0,
"samples" TEXT);
CREATE TABLE jobs(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"site_id" INTEGER,
"task_id" INTEGER,
"count" INTEGER DEFAULT 0,
"comp_count" INTEGER DEFAULT 0,
"created_at" INTEGER DEFAULT 0,
"status" INTEGER DEFAULT 0,
"posted_count" INTEGER DEFAULT 0,
"downloaded_count" INTEGER DEFAULT 0);
CREATE TABLE articles(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"job_id" INTEGER,
"aid" INTEGER DEFAULT 0,
"name" TEXT,
"icon" TEXT,
"screenshots" TEXT,
"keyword" TEXT,
"description" TEXT,
"content" TEXT,
"time" INTEGER DEFAULT 0,
"atime" TEXT,
"status" INTEGER DEFAULT 0,
"site_id" INTEGER,
"postresultstr" TEXT,
"okeyword" TEXT);
CREATE TABLE schedules(
"id" INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
"site_id" INTEGER,
"time" TEXT,
"lasttime" INTEGER DEFAULT 0);
