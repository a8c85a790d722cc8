-- Tables that OrderDB and ProcedureDB read, with the columns they read (T-SQL, SQL Server).

-- Orders (mechanic) and their product rows (mdetail), one row a tooth position.
CREATE TABLE mechanic (
    id int PRIMARY KEY,
    factureno varchar(50),
    customnum varchar(50),
    area varchar(50),
    hname varchar(100),
    dname varchar(50),
    pname varchar(50),
    acceptdate datetime,
    finished int,
    needsend int,
    sub float,
    priced float,
    sendman varchar(50),
    deliverdate datetime,
    boxno varchar(20),
    finishdate datetime,
    sendtime datetime,
    remark varchar(200),
    prokind varchar(20),
    mquality varchar(20),
    trystate varchar(10),
    redokind varchar(10),
    isfree varchar(10)
);
CREATE TABLE mdetail (id int PRIMARY KEY, mid int, toothkind varchar(50), tposition varchar(10), color varchar(20), price float);
-- Foreign names of products by country, payments, noble metal per product, missing teeth (kind 1).
CREATE TABLE countryp (pname varchar(50), cname varchar(50), fname varchar(100));
CREATE TABLE mfinance (mid int, fdate datetime);
CREATE TABLE binmaterial (mid int, proname varchar(50), mname varchar(50), mcount float);
CREATE TABLE bridgeandlost (mid int, kind int, start varchar(10), proname varchar(50));
CREATE TABLE hospital (name varchar(100));
-- Process: an order's open step in a department, what departments make and by which steps,
-- which employee does which step, the steps already done, and the order of steps.
CREATE TABLE mprocedure (id int PRIMARY KEY, mid int, dname varchar(50), isfinished int);
CREATE TABLE dept (id int PRIMARY KEY, name varchar(50));
CREATE TABLE dproduct (did int, pname varchar(50));
CREATE TABLE depttoothproduce (dept varchar(50), product varchar(50), deptprocedure varchar(50));
CREATE TABLE employ (id int PRIMARY KEY, name varchar(50), othername varchar(50));
CREATE TABLE employproduce (eid int, produce varchar(50));
CREATE TABLE mddetail (mid int, mpid int, dept varchar(50), ename varchar(50), proname varchar(50), eprocedure varchar(50));
CREATE TABLE systemset (id int PRIMARY KEY, kind varchar(50), value1 varchar(50));
