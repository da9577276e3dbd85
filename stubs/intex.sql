-- Stand-in for the INTEX tables that VELDERENData reads, whose Oracle database can't be had:
-- only the columns it uses. NUMBER columns are numeric, dates numeric(8) yyyymmdd.
create table if not exists kdstamm (
    kdmandant varchar(2), kdkundnr numeric(8), kdkundna varchar(8),
    kdname1 varchar(40), kdland varchar(3), kdort varchar(40));
create table if not exists vkkopf (
    vkkmandant varchar(2), vkksa varchar(2), vkkaufkrs varchar(2), vkkauflfd varchar(6),
    vkkaufart varchar(2), vkkneuben varchar(8), vkkneudat numeric(8),
    vkkanspzus varchar(40), vkkwaehrsl varchar(3));
create table if not exists vkpos (
    vkpmandant varchar(2), vkpsa varchar(2), vkpaufkrs varchar(2), vkpauflfd varchar(6),
    vkpkundnr numeric(8), vkppostyp varchar(2), vkpart varchar(20), vkpfarbe varchar(10),
    vkpmenge1 numeric(12), vkpmeeh varchar(3), vkpmeehfkt numeric(9,3), vkpliefterm numeric(8),
    vkppreis numeric(12), vkppreh varchar(3), vkpprehfkt numeric(9,3));
-- Oracle's TO_NUMBER(text)
create or replace function to_number(text) returns numeric
    language sql immutable as 'select $1::numeric';
