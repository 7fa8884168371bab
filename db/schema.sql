-- The tables this library reads and writes, with just the columns its code names; PostgreSQL
-- stands in for the product's own database server. Safe to load again.
create table if not exists Categories (
    Cat_ID varchar(20) not null,
    Description varchar(100),
    Store_ID varchar(40) not null
);

create table if not exists Departments (
    Dept_ID varchar(20) not null,
    SubType varchar(20),
    Store_ID varchar(40) not null
);

create table if not exists Employee (
    Cashier_ID varchar(20) not null,
    Email varchar(100),
    Orig_Store_ID varchar(40)
);

create table if not exists GeneralLog (
    RowId uuid primary key,
    Creation_Date timestamp not null,
    Store_ID varchar(40),
    Station_ID varchar(40),
    LogType integer not null,
    Cashier_ID varchar(20),
    Description text
);

create table if not exists Invoice_PickItems (
    ItemNum varchar(20) not null,
    quantity float not null
);
